/*
 * Runs the T112 export end to end and reads back the workbook it writes, which the Excel types in
 * this program save as tab-separated text, one line a row. Each test captures the log with
 * TestLog.During; ExportedRows takes the workbook path from it, and Workbooks lists the T112*.xls
 * files in the program's folder to see whether an export added one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace ServicesMasterCardTool.Tests
{
    public class ProcessT112Tests
    {
        private static string[] Workbooks()
        {
            return Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "T112*.xls");
        }

        /// <summary>Reads the workbook that the export's last log line names.</summary>
        private static string[][] ExportedRows(string log)
        {
            // Everything after the first occurrence of the phrase is taken as the path, so the
            // phrase must be followed by the path alone.
            string workbook = log.Split("you can find the file: ")[1].Trim();
            return File.ReadAllLines(workbook).Select(line => line.Split('\t')).ToArray();
        }

        [Fact]
        public void MainExportsEverySampleMessageToOneWorkbook()
        {
            string log = TestLog.During(Program.Main);

            string[][] rows = ExportedRows(log);
            // Header row, file header, three presentments, file trailer.
            Assert.Equal(6, rows.Length);
            Assert.Equal(46, rows[0].Length);
            Assert.Equal(new[] { "FileName", "PAN", "Processing Code", "Amount Transaction" }, rows[0].Take(4));
            Assert.Equal("Sequence TXN", rows[0][45]);

            string[] first = rows[2];
            Assert.Equal("TT112T0.2026-08-01-00-00-00.001", first[0]);
            Assert.Equal("'512345XXXXXX2345", first[1]);
            Assert.Equal("678901", first[45]);
            // Exponents 0 (704), 2 (840) and 3 (414).
            Assert.Equal(new[] { "1,234,567", "1,234.56", "1.234", "704", "840", "414" }, first.Skip(3).Take(6));
            Assert.StartsWith("9F2608A1B2C3D4E5F60708", first[31]);

            // The third presentment crosses the first block's end.
            string[] third = rows[4];
            Assert.Equal("'555544XXXXXX2222", third[1]);
            Assert.Equal(new[] { "414", "000000000500", "840", "000000000163" }, third.Skip(41).Take(4));
            // Skip(1) drops the header row, leaving one value of column 16 for each of the five
            // messages in file order.
            Assert.Equal(new[] { "697", "200", "200", "200", "695" }, rows.Skip(1).Select(row => row[16]));
        }

        [Fact]
        public void LaterExportKeepsOneHeaderRowAndMasksShortPan()
        {
            HeaderExcel.getListHeader(); // as an earlier export in this process did
            classMessage message = new classMessage();
            message.DataElement[1] = "5123456789012";

            string[][] rows = ExportedRows(TestLog.During(() => new ProcessT112().ExportToExcel(new List<classMessage> { message })));

            Assert.Equal(46, rows[0].Length);
            // The 13-digit PAN is still shown with six X between its first six and last four
            // digits.
            Assert.Equal("'512345XXXXXX9012", rows[1][1]);
            // Sequence TXN here is 678, the digits between the PAN's first six and last four.
            Assert.Equal("678", rows[1][45]);
        }

        [Fact]
        public void FolderWithoutT112FileWritesNoWorkbook()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            foreach (string name in new[] { "OTHER.001", "tt112.001", "TT112T0.002" })
                File.WriteAllText(Path.Combine(folder, name), "");
            string[] before = Workbooks();

            string log = TestLog.During(() => new ProcessT112().ReadFileT112(folder));

            // An unchanged list of T112*.xls files shows that no workbook was written.
            Assert.Equal(before, Workbooks());
            Assert.Contains("Please, insert file T112 before export file excel", log);
            Assert.DoesNotContain("ParseMessages", log);
        }
    }
}
