using System.Configuration;

namespace ServicesMasterCardTool
{
    class Program
    {
        /// <summary>
        /// Exports every T112 file in the PATH_FILE folder once.
        /// </summary>
        internal static void Main()
        {
            ProcessT112 processT112 = new ProcessT112();
            processT112.ReadFileT112(ConfigurationManager.AppSettings["PATH_FILE"]);
        }
    }
}
