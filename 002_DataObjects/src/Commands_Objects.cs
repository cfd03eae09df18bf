/*
 * Defines a clear-memory message and a plain command object. The command object holds a source, a
 * destination list, a command name and name/value parameters. ClearMemory derives from BaseMessage
 * and only sets its type. PluginCommand and PluginCommandParameters do not derive from
 * BaseMessage, so they carry no type field of their own.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Objects.Messages;

namespace DataObjects
{
    public class ClearMemory : BaseMessage
    {
        public ClearMemory()
        {
            this.type = MessageType.clearMemory;
        }
    }
     public class PluginCommandParameters
    {
        private string paramName;
        public string ParamName
        {
            get { return paramName; }
            set { paramName = value; }
        }
        private string paramValue;
        public string ParamValue
        {
            get { return paramValue; }
            set { paramValue = value; }
        }
    }

    /// <summary>
    /// Strings start empty and lists start empty, so a new command can be filled without null
    /// checks. The setters still accept null.
    /// </summary>
    public class PluginCommand
    {
        private string source = "";
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        private List<string> destination = new List<string>();
        public List<string> Destination
        { 
            get { return destination; }
            set { destination = value; } 
        
        }
        private string command = "";
        public List<PluginCommandParameters> Parameters
        { 
            get { return parameters; }
            set { parameters = value; }
        }
        private List<PluginCommandParameters> parameters = new List<PluginCommandParameters>();
        public string Command
        {
            get { return command; }
            set { command = value; }
        }
    }
}
