using System;
using System.IO;

namespace ServicesMasterCardTool
{
    static class Library
    {
        /// <summary>
        /// Appends one line, the current date and time then the message, to LogFile.txt in the
        /// program's own folder; progress and errors alike go here.
        /// </summary>
        public static void writeErrorLog(string message)
        {
            string logFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFile.txt");
            File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " : " + message + Environment.NewLine);
        }
    }
}
