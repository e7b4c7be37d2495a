/*
 * Supplies the ordered column headings that ExportToExcel writes into row 1 of the worksheet.
 * getListHeader refills one shared static list with 46 headings, and a heading's position decides
 * its column: index 0 goes to column 1, index 45 to column 46. The order therefore has to match
 * the column numbers used in AddRowToGridViewTrans.
 */
using System;
using System.Collections.Generic;

namespace ServicesMasterCardTool
{
    class HeaderExcel
    {
        /// <summary>
        /// Static, so getListHeader clears it before filling it; every call returns each header once.
        /// </summary>
        static List<String> listHeader = new List<string>();

        /// <summary>
        /// Returns the static list itself rather than a new one, so calling it again clears and
        /// refills any list a caller still holds from an earlier call.
        /// </summary>
        public static List<String> getListHeader()
        {
            listHeader.Clear();
            listHeader.Add("FileName");
            listHeader.Add("PAN");
            listHeader.Add("Processing Code");
            listHeader.Add("Amount Transaction");
            listHeader.Add("Amount Reconciliation");
            listHeader.Add("Amount Cardholder Billing");
            listHeader.Add("Currency Code Transaction");
            listHeader.Add("Currency Code Reconciliation");
            listHeader.Add("Currency Code Cardholder Billing");
            listHeader.Add("Data Record");
            listHeader.Add("Reconciliation Conversion Rate");
            listHeader.Add("Cardholder Billing Conversion Rate");
            listHeader.Add("DateTime");
            listHeader.Add("Expiration Date");
            listHeader.Add("Point of Service Data Code");
            // This column holds DataElement[22], data element 23 (see AddRowToGridViewTrans), while
            // column 46 holds the digits cut out of the masked PAN.
            listHeader.Add("Card Sequence Number");
            listHeader.Add("Function Code");
            listHeader.Add("Message Reason Code");
            listHeader.Add("Card Acceptor Business Code");
            listHeader.Add("Original Amounts");
            listHeader.Add("Acquirer Reference Data");
            listHeader.Add("Acquiring Institution ID Code");
            listHeader.Add("Forwarding Institution ID Code");
            listHeader.Add("Retrieval Reference Number");
            listHeader.Add("Approval Code");
            listHeader.Add("Service Code");
            listHeader.Add("Card Acceptor Terminal ID");
            listHeader.Add("Card Acceptor ID Code");
            listHeader.Add("Card Acceptor Name");
            listHeader.Add("Additional Data");
            listHeader.Add("Additional Amounts");
            listHeader.Add("Integrated Circuit Card (ICC)");
            listHeader.Add("Additional Data 2");
            listHeader.Add("Transaction Life Cycle ID");
            listHeader.Add("Message Number");
            listHeader.Add("Action Date");
            listHeader.Add("Transaction Destination Institution ID Code");
            listHeader.Add("Transaction Originator Institution ID Code");
            listHeader.Add("Card Issuer Reference Data");
            listHeader.Add("Receiving Institution ID Code");
            listHeader.Add("Amount, Currency Conversion Assessment");
            // The last five headings name columns 42 to 46; columns 42 to 45 are filled from
            // AdditionalData[150] to [153], not from DataElement.
            listHeader.Add("Currency Code TXN");
            listHeader.Add("Amount Fee TXN");
            // This heading text also names column 8, so the headings are not unique and a column
            // cannot be found by its heading alone.
            listHeader.Add("Currency Code Reconciliation");
            listHeader.Add("Amount Fee Reconciliation");
            listHeader.Add("Sequence TXN");

            return listHeader;
        }

    }
}
