// Stand-in for Excel, a host program that no registry serves and that has no COM here. It holds
// only the members that ServicesMasterCardTool calls: a workbook keeps the values set in its
// sheet's cells, and SaveAs writes them to the given path as tab-separated text, one line a row.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlWorkbookNormal
    }

    public enum XlSaveAsAccessMode
    {
        xlExclusive
    }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add(object template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        public void SaveAs(object filename, XlFileFormat fileFormat, object password, object writePassword, object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object codepage, object visualLayout, object local)
        {
            Dictionary<(int, int), object> cells = ((Worksheet)Worksheets.get_Item(1)).Cells.Values;
            int lastRow = cells.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max();
            int lastColumn = cells.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max();
            IEnumerable<string> lines = Enumerable.Range(1, lastRow).Select(row => string.Join("\t",
                Enumerable.Range(1, lastColumn).Select(column => cells.TryGetValue((row, column), out object value) ? value?.ToString() : "")));
            File.WriteAllLines((string)filename, lines);
        }

        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet() };

        /// <summary>Sheets are numbered from 1.</summary>
        public object get_Item(object index)
        {
            return sheets[(int)index - 1];
        }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();
    }

    public class Range
    {
        internal Dictionary<(int, int), object> Values { get; } = new Dictionary<(int, int), object>();

        /// <summary>Rows and columns are numbered from 1.</summary>
        public object this[int row, int column]
        {
            set { Values[(row, column)] = value; }
        }
    }
}
