namespace ServicesMasterCardTool
{
    /// <summary>
    /// One clearing message, every value as read. DataElement[i] holds ISO 8583 data element i + 1,
    /// except DataElement[0], which holds the name of the file the message came from.
    /// AdditionalData[150] to [153] hold the fee of the first PDS 0146 in DE48: currency code and
    /// amount, then currency code and amount in reconciliation; they stay null without one.
    /// </summary>
    class classMessage
    {
        public string[] DataElement { get; } = new string[128];

        public string[] AdditionalData { get; } = new string[154];
    }
}
