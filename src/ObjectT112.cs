/*
 * Holds one record of 44 text values in a mutable object that has no behaviour of its own. Each
 * value lives in a private string field and is reached through a public property of the same name,
 * whose getter and setter pass it through unchanged. An instance is filled either in one step
 * through the 44-argument constructor, whose parameters follow the field order, or by creating it
 * empty and assigning properties one at a time. No member parses, validates or relates one value
 * to another, so amounts, rates, dates and codes stay exactly as the caller supplied them, and any
 * meaning is worked out by the code that reads the properties.
 */
using Microsoft.Office.Interop.Excel;
using System;

namespace ServicesMasterCardTool
{
    /// <summary>
    /// The class is internal, so only code in the same assembly can create or read it. It does not
    /// override Equals or GetHashCode, so two instances holding identical strings are still unequal
    /// under == and Equals, and a collection of them will not drop duplicates by content.
    /// </summary>
    internal class ObjectT112
    {

        #region Atributes

        /// <summary>
        /// Every field is a string and starts as null. The parameterless constructor leaves them
        /// all that way, so a reader must expect null for any value that was never assigned, not an
        /// empty string.
        /// </summary>
        private string pan;

        private string processingCode;

        /// <summary>
        /// Amounts are stored as the text passed in, and nothing in this class converts, sums or
        /// compares them. Leading zeros and any implied decimal position are kept as given. For
        /// example, "000000012345" stays twelve characters and is never turned into 12345 here.
        /// </summary>
        private string amountTrans;

        private string amountReconci;

        private string amountCardholderBilling;

        private string ccyCodeTrans;

        private string ccyCodeReconci;

        private string ccyCodeCardholderBilling;

        private string dataRecord;

        /// <summary>
        /// Conversion rates are also plain text, and no arithmetic uses them in this class.
        /// Applying a rate to an amount means parsing both strings elsewhere.
        /// </summary>
        private string reconciConversionRate;

        private string cardholderBillingConversionRate;

        /// <summary>
        /// Unlike System.DateTime, this field carries no parsed date or time, only whatever
        /// characters were assigned. Its format is whatever the caller supplied, and this class
        /// never checks it.
        /// </summary>
        private string dateTime;

        private string expirationDate;

        private string pointOfServicDataCode;

        private string cardSeqNumber;

        private string functionCode;

        private string messageReasonCode;

        private string cardAcceptorBusCode;

        private string origAmount;

        private string acqRefData;

        private string acqInsIdCode;

        private string forwardinInsIdCode;

        private string retrievalReferenceNumber;

        private string approveCode;

        private string serviceCode;

        private string cardAcceptorTerminalId;

        private string cardAcceptorIdCode;

        private string cardAcceptorName;

        private string additionalData;

        private string additionalAmounts;

        /// <summary>
        /// Because the field is a string, any binary content has to be turned into text before it
        /// is assigned. The class stores and returns that text unchanged.
        /// </summary>
        private string integratedCircuitCard;

        private string additionalData2;

        private string transLifeCycleId;

        private string messageNumber;

        private string actionDate;

        private string transDesInsIdCode;

        private string transOrigInsIdCode;

        private string cardIssuerRefData;

        private string receInsIdCode;
        /// <summary>
        /// These last five fields follow the same rules as the rest. They are also the last five
        /// constructor parameters, in this same order.
        /// </summary>
        private string amountCurrConAssessment;
        private string currCodeTxn;
        private string amountFeeTxn;
        private string amountFeeRecon;
        private string numberMidle;
        #endregion Atributes
        /// <summary>
        /// Creates a record with every field null. Callers then set only the properties they need,
        /// for example through an object initializer, and the properties they skip keep returning
        /// null.
        /// </summary>
        public ObjectT112()
        {
        }
        /// <summary>
        /// The parameters are positional and all share the type string, so the compiler cannot
        /// catch two arguments in the wrong order. Passing the processing code first and the pan
        /// second would quietly store each value in the other's property. Adding a value means
        /// adding a field, a parameter, an assignment and a property, and updating every caller of
        /// this constructor.
        /// </summary>
        public ObjectT112(string pan, string processingCode, string amountTrans, string amountReconci, string amountCardholderBilling, string ccyCodeTrans, string ccyCodeReconci, string ccyCodeCardholderBilling, string dataRecord, string reconciConversionRate, string cardholderBillingConversionRate, string dateTime, string expirationDate, string pointOfServicDataCode, string cardSeqNumber, string functionCode, string messageReasonCode, string cardAcceptorBusCode, string origAmount, string acqRefData, string acqInsIdCode, string forwardinInsIdCode, string retrievalReferenceNumber, string approveCode, string serviceCode, string cardAcceptorTerminalId, string cardAcceptorIdCode, string cardAcceptorName, string additionalData, string additionalAmounts, string integratedCircuitCard, string additionalData2, string transLifeCycleId, string messageNumber, string actionDate, string transDesInsIdCode, string transOrigInsIdCode, string cardIssuerRefData, string receInsIdCode, string amountCurrConAssessment, string currCodeTxn, string amountFeeTxn, string amountFeeRecon, string numberMidle)
        {
            // The this. prefix is needed because each parameter has the same name as its field.
            // Without it the line would assign the parameter to itself, and the field would stay
            // null.
            this.pan = pan;
            this.processingCode = processingCode;
            this.amountTrans = amountTrans;
            this.amountReconci = amountReconci;
            this.amountCardholderBilling = amountCardholderBilling;
            this.ccyCodeTrans = ccyCodeTrans;
            this.ccyCodeReconci = ccyCodeReconci;
            this.ccyCodeCardholderBilling = ccyCodeCardholderBilling;
            this.dataRecord = dataRecord;
            this.reconciConversionRate = reconciConversionRate;
            this.cardholderBillingConversionRate = cardholderBillingConversionRate;
            this.dateTime = dateTime;
            this.expirationDate = expirationDate;
            this.pointOfServicDataCode = pointOfServicDataCode;
            this.cardSeqNumber = cardSeqNumber;
            this.functionCode = functionCode;
            this.messageReasonCode = messageReasonCode;
            this.cardAcceptorBusCode = cardAcceptorBusCode;
            this.origAmount = origAmount;
            this.acqRefData = acqRefData;
            this.acqInsIdCode = acqInsIdCode;
            this.forwardinInsIdCode = forwardinInsIdCode;
            this.retrievalReferenceNumber = retrievalReferenceNumber;
            this.approveCode = approveCode;
            this.serviceCode = serviceCode;
            this.cardAcceptorTerminalId = cardAcceptorTerminalId;
            this.cardAcceptorIdCode = cardAcceptorIdCode;
            this.cardAcceptorName = cardAcceptorName;
            this.additionalData = additionalData;
            this.additionalAmounts = additionalAmounts;
            this.integratedCircuitCard = integratedCircuitCard;
            this.additionalData2 = additionalData2;
            this.transLifeCycleId = transLifeCycleId;
            this.messageNumber = messageNumber;
            this.actionDate = actionDate;
            this.transDesInsIdCode = transDesInsIdCode;
            this.transOrigInsIdCode = transOrigInsIdCode;
            this.cardIssuerRefData = cardIssuerRefData;
            this.receInsIdCode = receInsIdCode;
            this.amountCurrConAssessment = amountCurrConAssessment;
            this.currCodeTxn = currCodeTxn;
            this.amountFeeTxn = amountFeeTxn;
            this.amountFeeRecon = amountFeeRecon;
            // No argument is checked, so a null or empty argument is stored as it is and comes
            // back from the matching property unchanged.
            this.numberMidle = numberMidle;
        }

        /// <summary>
        /// Every property below follows this pattern. The getter returns the stored reference, and
        /// the setter replaces it with no check, so null, empty and repeated assignments are all
        /// accepted and the last write wins. Strings are immutable, so a caller holding the
        /// returned value cannot change what the record stores.
        /// </summary>
        public string Pan
        {
            get
            {
                return pan;
            }

            set
            {
                pan = value;
            }
        }
        public string ProcessingCode
        {
            get
            {
                return processingCode;
            }

            set
            {
                processingCode = value;
            }
        }

        public string AmountTrans
        {
            get
            {
                return amountTrans;
            }

            set
            {
                amountTrans = value;
            }
        }

        public string AmountReconci
        {
            get
            {
                return amountReconci;
            }

            set
            {
                amountReconci = value;
            }
        }

        public string AmountCardholderBilling
        {
            get
            {
                return amountCardholderBilling;
            }

            set
            {
                amountCardholderBilling = value;
            }
        }

        public string CcyCodeTrans
        {
            get
            {
                return ccyCodeTrans;
            }

            set
            {
                ccyCodeTrans = value;
            }
        }

        public string CcyCodeReconci
        {
            get
            {
                return ccyCodeReconci;
            }

            set
            {
                ccyCodeReconci = value;
            }
        }

        public string CcyCodeCardholderBilling
        {
            get
            {
                return ccyCodeCardholderBilling;
            }

            set
            {
                ccyCodeCardholderBilling = value;
            }
        }

        public string DataRecord
        {
            get
            {
                return dataRecord;
            }

            set
            {
                dataRecord = value;
            }
        }

        /// <summary>
        /// The rate comes back as the exact text last assigned. A caller that needs a number must
        /// parse it and handle text that does not parse.
        /// </summary>
        public string ReconciConversionRate
        {
            get
            {
                return reconciConversionRate;
            }

            set
            {
                reconciConversionRate = value;
            }
        }

        public string CardholderBillingConversionRate
        {
            get
            {
                return cardholderBillingConversionRate;
            }

            set
            {
                cardholderBillingConversionRate = value;
            }
        }

        /// <summary>
        /// Inside this class the simple name DateTime resolves to this string property, not to the
        /// system type. Code added here that needs the type must write System.DateTime explicitly.
        /// </summary>
        public string DateTime
        {
            get
            {
                return dateTime;
            }

            set
            {
                dateTime = value;
            }
        }

        /// <summary>
        /// The expiration value is neither compared with the current date nor checked for format,
        /// so an expired or malformed value is stored like any other.
        /// </summary>
        public string ExpirationDate
        {
            get
            {
                return expirationDate;
            }

            set
            {
                expirationDate = value;
            }
        }

        public string PointOfServicDataCode
        {
            get
            {
                return pointOfServicDataCode;
            }

            set
            {
                pointOfServicDataCode = value;
            }
        }

        public string CardSeqNumber
        {
            get
            {
                return cardSeqNumber;
            }

            set
            {
                cardSeqNumber = value;
            }
        }

        public string FunctionCode
        {
            get
            {
                return functionCode;
            }

            set
            {
                functionCode = value;
            }
        }

        public string MessageReasonCode
        {
            get
            {
                return messageReasonCode;
            }

            set
            {
                messageReasonCode = value;
            }
        }

        public string CardAcceptorBusCode
        {
            get
            {
                return cardAcceptorBusCode;
            }

            set
            {
                cardAcceptorBusCode = value;
            }
        }

        public string OrigAmount
        {
            get
            {
                return origAmount;
            }

            set
            {
                origAmount = value;
            }
        }

        public string AcqRefData
        {
            get
            {
                return acqRefData;
            }

            set
            {
                acqRefData = value;
            }
        }

        public string AcqInsIdCode
        {
            get
            {
                return acqInsIdCode;
            }

            set
            {
                acqInsIdCode = value;
            }
        }

        public string ForwardinInsIdCode
        {
            get
            {
                return forwardinInsIdCode;
            }

            set
            {
                forwardinInsIdCode = value;
            }
        }

        public string RetrievalReferenceNumber
        {
            get
            {
                return retrievalReferenceNumber;
            }

            set
            {
                retrievalReferenceNumber = value;
            }
        }

        public string ApproveCode
        {
            get
            {
                return approveCode;
            }

            set
            {
                approveCode = value;
            }
        }

        public string ServiceCode
        {
            get
            {
                return serviceCode;
            }

            set
            {
                serviceCode = value;
            }
        }

        public string CardAcceptorTerminalId
        {
            get
            {
                return cardAcceptorTerminalId;
            }

            set
            {
                cardAcceptorTerminalId = value;
            }
        }

        public string CardAcceptorIdCode
        {
            get
            {
                return cardAcceptorIdCode;
            }

            set
            {
                cardAcceptorIdCode = value;
            }
        }

        public string CardAcceptorName
        {
            get
            {
                return cardAcceptorName;
            }

            set
            {
                cardAcceptorName = value;
            }
        }

        /// <summary>
        /// AdditionalData and AdditionalData2 are separate fields. Setting one never changes the
        /// other, and each can be null while the other is filled.
        /// </summary>
        public string AdditionalData
        {
            get
            {
                return additionalData;
            }

            set
            {
                additionalData = value;
            }
        }

        /// <summary>
        /// The additional amounts are held as one string. Nothing here splits it into parts, so a
        /// reader that needs separate amounts must parse this text itself.
        /// </summary>
        public string AdditionalAmounts
        {
            get
            {
                return additionalAmounts;
            }

            set
            {
                additionalAmounts = value;
            }
        }

        public string IntegratedCircuitCard
        {
            get
            {
                return integratedCircuitCard;
            }

            set
            {
                integratedCircuitCard = value;
            }
        }

        public string AdditionalData2
        {
            get
            {
                return additionalData2;
            }

            set
            {
                additionalData2 = value;
            }
        }

        public string TransLifeCycleId
        {
            get
            {
                return transLifeCycleId;
            }

            set
            {
                transLifeCycleId = value;
            }
        }

        /// <summary>
        /// Because this value is text, ordinal sorting orders it character by character rather than
        /// by number. For example, "10" comes before "9", so numeric order needs parsing first.
        /// </summary>
        public string MessageNumber
        {
            get
            {
                return messageNumber;
            }

            set
            {
                messageNumber = value;
            }
        }

        public string ActionDate
        {
            get
            {
                return actionDate;
            }

            set
            {
                actionDate = value;
            }
        }

        public string TransDesInsIdCode
        {
            get
            {
                return transDesInsIdCode;
            }

            set
            {
                transDesInsIdCode = value;
            }
        }

        public string TransOrigInsIdCode
        {
            get
            {
                return transOrigInsIdCode;
            }

            set
            {
                transOrigInsIdCode = value;
            }
        }

        public string CardIssuerRefData
        {
            get
            {
                return cardIssuerRefData;
            }

            set
            {
                cardIssuerRefData = value;
            }
        }

        public string ReceInsIdCode
        {
            get
            {
                return receInsIdCode;
            }

            set
            {
                receInsIdCode = value;
            }
        }

        public string AmountCurrConAssessment
        {
            get
            {
                return amountCurrConAssessment;
            }

            set
            {
                amountCurrConAssessment = value;
            }
        }

        public string CurrCodeTxn
        {
            get
            {
                return currCodeTxn;
            }

            set
            {
                currCodeTxn = value;
            }
        }

        public string AmountFeeTxn
        {
            get
            {
                return amountFeeTxn;
            }

            set
            {
                amountFeeTxn = value;
            }
        }

        public string AmountFeeRecon
        {
            get
            {
                return amountFeeRecon;
            }

            set
            {
                amountFeeRecon = value;
            }
        }

        /// <summary>
        /// The last property ends the same pass-through pattern. Reading it before any assignment
        /// returns null, just as the parameterless constructor left it.
        /// </summary>
        public string NumberMidle
        {
            get
            {
                return numberMidle;
            }

            set
            {
                numberMidle = value;
            }
        }
    }
}
