using System;
using System.IO;
using System.Text;
using Xunit;

// Every test reads the one LogFile.txt, and the export tests compare the workbooks in one folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServicesMasterCardTool.Tests
{
    static class TestLog
    {
        /// <summary>Runs the action and returns what it added to the program's LogFile.txt.</summary>
        public static string During(Action action)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFile.txt");
            int before = File.Exists(path) ? (int)new FileInfo(path).Length : 0;
            action();
            return Encoding.UTF8.GetString(File.ReadAllBytes(path)[before..]);
        }
    }
}
