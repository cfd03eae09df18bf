using System;
using System.IO;
using System.Xml;

namespace Code
{
    /// <summary>
    /// Edits the log4net section of the program's configuration file in the given folder, the file
    /// that log4net is configured from when the program starts.
    /// </summary>
    public class Log4Net_Helper
    {
        public enum Log4NetConfigItem
        {
            RollingFileAppender_FileOutput
        }

        private readonly string configFilePath;

        public Log4Net_Helper(string directory)
        {
            configFilePath = Path.Combine(directory, Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
        }

        public void UpdateConfiguration(Log4NetConfigItem item, string value)
        {
            XmlDocument config = new XmlDocument();
            config.Load(configFilePath);
            switch (item)
            {
                case Log4NetConfigItem.RollingFileAppender_FileOutput:
                    foreach (XmlElement file in config.SelectNodes("/configuration/log4net/appender[@type='log4net.Appender.RollingFileAppender']/file"))
                    {
                        file.SetAttribute("value", value);
                    }
                    break;
            }
            config.Save(configFilePath);
        }
    }
}
