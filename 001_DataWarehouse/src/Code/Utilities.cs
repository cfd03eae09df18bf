/*
 * Gives the folder of the assembly holding this code and tells whether any process with a given
 * name is running.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Code
{
    public static class Utilities
    {
        /// <summary>
        /// The folder of the running program, where its configuration file lies.
        /// </summary>
        public static string GetExecutingDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static bool isProcessRunning(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            foreach (Process process in processes)
            {
                // Only the array's length is used, so each Process handle is released at once;
                // Length stays valid after disposal.
                process.Dispose();
            }
            return processes.Length > 0;
        }
    }
}
