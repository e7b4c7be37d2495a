/*
 * Turns the messages of TT112 files in a folder into one Excel worksheet. ReadFileT112 picks the
 * *.001 files whose names contain "TT112", has IncommingFile.ParseMessages parse each, adds the
 * results to the instance list _messages and then passes that whole list to ExportToExcel.
 * ExportToExcel starts Excel through COM interop and writes the HeaderExcel headings in row 1.
 * Through AddRowToGridViewTrans it writes one message per row from row 2, masking the PAN and
 * formatting amounts with FormatAmount and GetExponentType. It then saves an .xls in the
 * application's base directory and releases the COM objects, reporting success or failure only
 * through Library.writeErrorLog.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace ServicesMasterCardTool
{
    class ProcessT112
    {
        /// <summary>
        /// Never cleared, so messages accumulate across calls to ReadFileT112 on the same instance
        /// and each export also repeats the messages of earlier calls.
        /// </summary>
        private List<classMessage> _messages = new List<classMessage>();

        #region Read File T112

        /// <summary>
        /// pathFile names a directory; GetFiles searches only its top level, and IndexOf is
        /// case-sensitive, so only names with "TT112" in that case are parsed. ExportToExcel runs
        /// even when nothing matched, and then only logs a prompt.
        /// </summary>
        public void ReadFileT112(string pathFile)
        {
            DirectoryInfo dirFolderPath = new DirectoryInfo(pathFile);
            FileInfo[] files = dirFolderPath.GetFiles("*.001");

            foreach (FileInfo file in files)
            {
                if (file.Name.IndexOf("TT112") != -1)
                {
                    string fileName = file.Name;

                    IncommingFile incomingFile = new IncommingFile();
                    List<classMessage> messages = incomingFile.ParseMessages(fileName, null);

                    this._messages.AddRange(messages);
                }

            }

            ExportToExcel(this._messages);

        }

        #endregion

        #region Export to Excell
        public void ExportToExcel(List<classMessage> listMessages)
        {
            object missValue = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Excel.Application excelApp = null;
            Microsoft.Office.Interop.Excel.Workbook wb = null;
            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet = null;
            try
            {
                if (listMessages.Count > 0)
                {

                    // A missing PATH_FILE setting makes ToString throw before Excel starts; the
                    // catch logs it and, with excelApp still null, has nothing to release. The
                    // workbook itself is saved under the base directory below.
                    string parentPath = ConfigurationManager.AppSettings["PATH_FILE"].ToString();
                    Library.writeErrorLog("ExportToExcel: parentPath " + parentPath);

                    excelApp = new Microsoft.Office.Interop.Excel.Application();
                    wb = excelApp.Workbooks.Add(missValue);
                    xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)
                    wb.Worksheets.get_Item(1);

                    //Create Header
                    List<string> listHeader = HeaderExcel.getListHeader();
                    // Excel cells are 1-based, so heading i-1 of the list lands in column i.
                    for (int i = 1; i <= listHeader.Count; i++)
                    {
                        xlWorkSheet.Cells[1, i] = listHeader[i - 1];
                    }


                    //get all trans from every files
                    int iRow = 0;
                    // Row 1 holds the headings, so message n (counted from 0) goes to row n + 2;
                    // e.g. the third message, iRow 2, fills row 4. An exception in any row jumps
                    // to the catch, where the workbook is closed unsaved, so one bad message loses
                    // the whole export.
                    foreach (classMessage listItem in listMessages)
                    {
                        Library.writeErrorLog("i = " + iRow);
                        //Add item to Grid View
                        AddRowToGridViewTrans(listItem, xlWorkSheet, iRow + 2);
                        iRow++; // tong so message T1112, chua tinh additional
                    }

                    // Second resolution only: the name is "T112", 14 digits and ".xls", so two
                    // exports within the same second get the same path.
                    string timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // Path.PathSeparator (';' on Windows, ':' elsewhere) is not a directory
                    // separator, so the next line strips it and the file name is joined straight
                    // onto the base directory.
                    string pathFile = System.AppDomain.CurrentDomain.BaseDirectory.Trim() + Path.PathSeparator + "T112" + timestamp + ".xls";
                    pathFile = pathFile.Replace(Path.PathSeparator.ToString(), "");
                    Library.writeErrorLog("ExportToExcel: pathFile " + pathFile);
                    wb.SaveAs(pathFile, XlFileFormat.xlWorkbookNormal, missValue, missValue, missValue, missValue, XlSaveAsAccessMode.xlExclusive, missValue, missValue, missValue, missValue, missValue);
                    wb.Close(true, missValue, missValue);
                    excelApp.Quit();

                    // Release order is child first: worksheet, then workbook, then application.
                    releaseObject(xlWorkSheet);
                    releaseObject(wb);
                    releaseObject(excelApp);
                    Library.writeErrorLog("Excel file created , you can find the file: " + pathFile);

                }
                else
                {
                    Library.writeErrorLog("Please, insert file T112 before export file excel");
                }
            }
            catch (Exception Ex)
            {
                Library.writeErrorLog(Ex.ToString());
                // A failed export closes the workbook unsaved, quits Excel and releases the COM
                // objects too, so no Excel process is left running.
                if (excelApp != null)
                {
                    if (wb != null)
                        wb.Close(false, missValue, missValue);
                    excelApp.Quit();
                    // If the failure came early, xlWorkSheet or wb may still be null here;
                    // releaseObject logs whatever ReleaseComObject throws for them and carries on.
                    releaseObject(xlWorkSheet);
                    releaseObject(wb);
                    releaseObject(excelApp);
                }
            }
        }

        /// <summary>
        /// Writes one message into columns 1 to 46 of the given 1-based row. Exceptions are not
        /// caught here and abort the export in ExportToExcel.
        /// </summary>
        private void AddRowToGridViewTrans(classMessage message, Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet, int row)
        {

            xlWorkSheet.Cells[row, 1] = message.DataElement[0];

            string cardHolderAccountID = message.DataElement[1];
            string cardSequenceNumber = "";
            // The masking needs an account number of at least 10 characters (a shorter one makes
            // Substring throw and the export fails); one shorter than 16 hides fewer than 6 digits.
            if (!(cardHolderAccountID == null || cardHolderAccountID.Equals("")))
            {
                // Characters 7 to 12 (to the fifth-last for a shorter number) are the ones hidden in
                // the PAN column; they are written separately to column 46.
                cardSequenceNumber = cardHolderAccountID.Substring(6, Math.Min(6, cardHolderAccountID.Length - 10));
                // Keeps the first 6 and characters 13 to 16, or the last 4 of a shorter number; e.g.
                // "5123456789012345" becomes "512345XXXXXX2345". Anything past 16 characters is
                // dropped.
                string cardholderNo = cardHolderAccountID.Substring(0, 6) + "XXXXXX" + cardHolderAccountID.Substring(Math.Min(12, cardHolderAccountID.Length - 4), 4);
                // The leading apostrophe makes Excel keep the PAN as text rather than a number.
                // For "5123456789012345" column 46 gets "789012"; for the 13-character
                // "5123456789012" it gets "678" and the PAN column "512345XXXXXX9012".
                xlWorkSheet.Cells[row, 2] = "'" + cardholderNo;
                xlWorkSheet.Cells[row, 46] = cardSequenceNumber;
            }
            else
            {
                // With no account number the PAN cell gets only the apostrophe, which Excel shows
                // as empty, and column 46 gets an empty string.
                xlWorkSheet.Cells[row, 2] = "'" + message.DataElement[1];
                xlWorkSheet.Cells[row, 46] = cardSequenceNumber;
            }

            xlWorkSheet.Cells[row, 3] = message.DataElement[2];
            // Each amount is formatted with the currency code that is also written to columns 7 to
            // 9: DataElement[3] with [48], [4] with [49], [5] with [50].
            xlWorkSheet.Cells[row, 4] = FormatAmount(message.DataElement[3], message.DataElement[48]);
            xlWorkSheet.Cells[row, 5] = FormatAmount(message.DataElement[4], message.DataElement[49]);
            xlWorkSheet.Cells[row, 6] = FormatAmount(message.DataElement[5], message.DataElement[50]);
            xlWorkSheet.Cells[row, 7] = message.DataElement[48];
            xlWorkSheet.Cells[row, 8] = message.DataElement[49];
            xlWorkSheet.Cells[row, 9] = message.DataElement[50];
            xlWorkSheet.Cells[row, 10] = message.DataElement[71];
            xlWorkSheet.Cells[row, 11] = message.DataElement[8];
            xlWorkSheet.Cells[row, 12] = message.DataElement[9];
            xlWorkSheet.Cells[row, 13] = message.DataElement[11];
            xlWorkSheet.Cells[row, 14] = message.DataElement[13];
            xlWorkSheet.Cells[row, 15] = message.DataElement[21];
            xlWorkSheet.Cells[row, 16] = message.DataElement[22];
            xlWorkSheet.Cells[row, 17] = message.DataElement[23];
            xlWorkSheet.Cells[row, 18] = message.DataElement[24];
            xlWorkSheet.Cells[row, 19] = message.DataElement[25];
            xlWorkSheet.Cells[row, 20] = message.DataElement[29];
            xlWorkSheet.Cells[row, 21] = message.DataElement[30];
            xlWorkSheet.Cells[row, 22] = message.DataElement[31];
            xlWorkSheet.Cells[row, 23] = message.DataElement[32];
            xlWorkSheet.Cells[row, 24] = message.DataElement[36];
            xlWorkSheet.Cells[row, 25] = message.DataElement[37];
            xlWorkSheet.Cells[row, 26] = message.DataElement[39];
            xlWorkSheet.Cells[row, 27] = message.DataElement[40];
            xlWorkSheet.Cells[row, 28] = message.DataElement[41];
            xlWorkSheet.Cells[row, 29] = message.DataElement[42];
            xlWorkSheet.Cells[row, 30] = message.DataElement[47];
            xlWorkSheet.Cells[row, 31] = message.DataElement[53];
            xlWorkSheet.Cells[row, 32] = message.DataElement[54];
            xlWorkSheet.Cells[row, 33] = message.DataElement[61];
            xlWorkSheet.Cells[row, 34] = message.DataElement[62];
            xlWorkSheet.Cells[row, 35] = message.DataElement[70];
            xlWorkSheet.Cells[row, 36] = message.DataElement[72];
            xlWorkSheet.Cells[row, 37] = message.DataElement[92];
            xlWorkSheet.Cells[row, 38] = message.DataElement[93];
            xlWorkSheet.Cells[row, 39] = message.DataElement[94];
            xlWorkSheet.Cells[row, 40] = message.DataElement[99];
            xlWorkSheet.Cells[row, 41] = message.DataElement[110];
            xlWorkSheet.Cells[row, 42] = message.AdditionalData[150];
            xlWorkSheet.Cells[row, 43] = message.AdditionalData[151];
            xlWorkSheet.Cells[row, 44] = message.AdditionalData[152];
            xlWorkSheet.Cells[row, 45] = message.AdditionalData[153];

        }
        #endregion

        private void HienThiTransactionOnly(List<classMessage> Messages)
        {
            try
            {
                int setMessageCnt = Messages.Count;
                for (int i = 0; i < setMessageCnt; i++)
                {
                    // Null messages and messages with an empty DataElement[3] are skipped; the
                    // array follows the order of columns 1 to 45, with the PAN left unmasked.
                    if (Messages[i] == null || string.IsNullOrEmpty(Messages[i].DataElement[3]))
                        continue;

                    int iRow = 0;
                    string[] str = new string[128];
                    str[iRow++] = Messages[i].DataElement[0];
                    str[iRow++] = Messages[i].DataElement[1];
                    str[iRow++] = Messages[i].DataElement[2];
                    str[iRow++] = FormatAmount(Messages[i].DataElement[3], Messages[i].DataElement[48]);
                    str[iRow++] = FormatAmount(Messages[i].DataElement[4], Messages[i].DataElement[49]);
                    str[iRow++] = FormatAmount(Messages[i].DataElement[5], Messages[i].DataElement[50]);
                    str[iRow++] = Messages[i].DataElement[48];
                    str[iRow++] = Messages[i].DataElement[49];
                    str[iRow++] = Messages[i].DataElement[50];
                    str[iRow++] = Messages[i].DataElement[71];
                    str[iRow++] = Messages[i].DataElement[8];
                    str[iRow++] = Messages[i].DataElement[9];
                    str[iRow++] = Messages[i].DataElement[11];
                    str[iRow++] = Messages[i].DataElement[13];
                    str[iRow++] = Messages[i].DataElement[21];
                    str[iRow++] = Messages[i].DataElement[22];
                    str[iRow++] = Messages[i].DataElement[23];
                    str[iRow++] = Messages[i].DataElement[24];
                    str[iRow++] = Messages[i].DataElement[25];
                    str[iRow++] = Messages[i].DataElement[29];
                    str[iRow++] = Messages[i].DataElement[30];
                    str[iRow++] = Messages[i].DataElement[31];
                    str[iRow++] = Messages[i].DataElement[32];
                    str[iRow++] = Messages[i].DataElement[36];
                    str[iRow++] = Messages[i].DataElement[37];
                    str[iRow++] = Messages[i].DataElement[39];
                    str[iRow++] = Messages[i].DataElement[40];
                    str[iRow++] = Messages[i].DataElement[41];
                    str[iRow++] = Messages[i].DataElement[42];
                    str[iRow++] = Messages[i].DataElement[47];
                    str[iRow++] = Messages[i].DataElement[53];
                    str[iRow++] = Messages[i].DataElement[54];
                    str[iRow++] = Messages[i].DataElement[61];
                    str[iRow++] = Messages[i].DataElement[62];
                    str[iRow++] = Messages[i].DataElement[70];
                    str[iRow++] = Messages[i].DataElement[72];
                    str[iRow++] = Messages[i].DataElement[92];
                    str[iRow++] = Messages[i].DataElement[93];
                    str[iRow++] = Messages[i].DataElement[94];
                    str[iRow++] = Messages[i].DataElement[99];
                    str[iRow++] = Messages[i].DataElement[110];
                    str[iRow++] = Messages[i].AdditionalData[150];
                    str[iRow++] = Messages[i].AdditionalData[151];
                    str[iRow++] = Messages[i].AdditionalData[152];
                    str[iRow++] = Messages[i].AdditionalData[153];
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged, and the loop stops for all remaining
                // messages.
                Library.writeErrorLog("Error HienThiTransactionOnly(), " + e.Message);
            }
        }

        /// <summary>
        /// Trims leading zeros, splits off as many trailing digits as GetExponentType gives
        /// decimals, and groups the whole part; e.g. "000000123456" with a two-decimal code becomes
        /// "1,234.56". The group separator follows the current culture, while the decimal point is
        /// a literal ".".
        /// </summary>
        private string FormatAmount(string amount, string currencycode)
        {
            if (string.IsNullOrEmpty(amount))
                return amount;


            amount = amount.TrimStart('0');
            long value;
            string decimalDigits;

            switch (GetExponentType(currencycode))
            {
                // PadLeft(1) turns an all-zero amount, trimmed to "", back into "0".
                case 0:
                    // decimal = 0
                    value = Convert.ToInt64(amount.PadLeft(1, '0'));
                    amount = string.Format("{0:#,##0}", value);
                    break;
                case 2:
                    // Padding to three digits guarantees a whole part before the two decimals: "5"
                    // becomes "005", giving "0.05", and an all-zero amount gives "0.00".
                    amount = amount.PadLeft(3, '0');
                    decimalDigits = amount.Substring(amount.Length - 2, 2);
                    // long.Parse throws on non-digit characters or on a whole part beyond the
                    // range of long; the exception reaches ExportToExcel's catch.
                    value = long.Parse(amount.Substring(0, amount.Length - 2));
                    amount = string.Format("{0:#,##0}", value) + "." + decimalDigits;
                    break;
                case 3:
                    // Same scheme with three decimals: "1234567" gives "1,234.567" and "5" gives
                    // "0.005".
                    amount = amount.PadLeft(4, '0');
                    decimalDigits = amount.Substring(amount.Length - 3, 3);
                    value = long.Parse(amount.Substring(0, amount.Length - 3));
                    amount = string.Format("{0:#,##0}", value) + "." + decimalDigits;
                    break;
            }

            // For -1, an unknown or null currency code, no case matches: the amount comes back
            // with only its leading zeros removed, so an all-zero amount becomes an empty string.
            return amount;
        }

        /// <summary>
        /// Maps a currency code to its number of decimals by exact ordinal string match against
        /// three tables, searched in the order 0, 2, 3. The code must be the three-character,
        /// zero-padded form; one with spaces, without its leading zeros, or null returns -1.
        /// </summary>
        private int GetExponentType(string currCode)
        {
            string[] currency_exp0 = { "174", "262", "360", "392", "410", "548", "600", "646", "704", "950", "952", "953", "974" };
            string[] currency_exp2 = { "008", "012", "032", "036", "044", "050", "051", "052", "060", "064", "068", "072", "084", "090", "096", "104", "108", "116", "124", "132", "136", "144", "152", "156", "157", "158", "170", "188", "191", "192", "203", "208", "214", "222", "230", "233", "238", "242", "270", "292", "320", "328", "332", "340", "344", "348", "352", "356", "376", "388", "398", "404", "417", "418", "422", "426", "428", "430", "434", "440", "446", "454", "458", "462", "478", "480", "484", "496", "498", "504", "516", "524", "532", "533", "554", "558", "566", "578", "586", "590", "598", "604", "608", "634", "643", "654", "678", "682", "690", "694", "702", "706", "710", "748", "752", "756", "760", "764", "776", "780", "784", "800", "807", "818", "826", "834", "840", "858", "860", "882", "886", "894", "901", "936", "937", "941", "943", "944", "946", "949", "951", "968", "969", "971", "972", "973", "975", "976", "977", "978", "980", "981", "985", "986" };
            string[] currency_exp3 = { "048", "368", "400", "414", "512", "788" };

            for (int i = 0; i < currency_exp0.Length; i++)
                if (currency_exp0[i] == currCode)
                    return 0;
            for (int i = 0; i < currency_exp2.Length; i++)
                if (currency_exp2[i] == currCode)
                    return 2;
            for (int i = 0; i < currency_exp3.Length; i++)
                if (currency_exp3[i] == currCode)
                    return 3;
            return -1;
        }

        /// <summary>
        /// Failures are logged, not rethrown, so the remaining releases still run. GC.Collect in
        /// finally runs after every call, three times per export.
        /// </summary>
        private static void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                Library.writeErrorLog("Exception Occured while releasing object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

    }
}
