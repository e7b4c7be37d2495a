using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace ServicesMasterCardTool
{
    /// <summary>
    /// Reads a MasterCard IPM clearing file (T112) in 1014-byte blocking: every 1012 bytes of data
    /// are followed by two filler bytes 0x40, and the last block is filled up with 0x40.
    /// </summary>
    class IncommingFile
    {
        private const int BlockData = 1012;
        private const int BlockSize = 1014;
        private const byte Filler = 0x40;

        /// <summary>
        /// Length of each data element by its number: a positive number is a fixed length; -2 and
        /// -3 mean that a length of that many digits comes first.
        /// </summary>
        private static readonly Dictionary<int, int> ElementLength = new Dictionary<int, int>
        {
            { 2, -2 }, { 3, 6 }, { 4, 12 }, { 5, 12 }, { 6, 12 }, { 9, 8 }, { 10, 8 }, { 12, 12 }, { 14, 4 },
            { 22, 12 }, { 23, 3 }, { 24, 3 }, { 25, 4 }, { 26, 4 }, { 30, 24 }, { 31, -2 }, { 32, -2 },
            { 33, -2 }, { 37, 12 }, { 38, 6 }, { 40, 3 }, { 41, 8 }, { 42, 15 }, { 43, -2 }, { 48, -3 },
            { 49, 3 }, { 50, 3 }, { 51, 3 }, { 54, -3 }, { 55, -3 }, { 62, -3 }, { 63, -3 }, { 71, 8 },
            { 72, -3 }, { 73, 6 }, { 93, -2 }, { 94, -2 }, { 95, -2 }, { 100, -2 }, { 111, -3 },
            { 123, -3 }, { 124, -3 }, { 125, -3 }, { 127, -3 }
        };

        /// <summary>
        /// Reads fileName in folderPath, or in the PATH_FILE folder when folderPath is null. A bad
        /// file is logged, and the messages read before the fault are returned.
        /// </summary>
        public List<classMessage> ParseMessages(string fileName, string folderPath)
        {
            List<classMessage> messages = new List<classMessage>();
            try
            {
                string folder = folderPath ?? ConfigurationManager.AppSettings["PATH_FILE"];
                byte[] data = Unblock(File.ReadAllBytes(Path.Combine(folder, fileName)));

                // Each record is a 4-byte big-endian length and then the message; a length of 0 or
                // filler where a length should be ends the data.
                int pos = 0;
                while (pos + 4 <= data.Length && data[pos] != Filler)
                {
                    uint length = BinaryPrimitives.ReadUInt32BigEndian(data.AsSpan(pos, 4));
                    if (length == 0)
                        break;
                    pos += 4;
                    if (length > data.Length - pos)
                        throw new InvalidDataException("message at byte " + pos + " is cut short");
                    messages.Add(ParseMessage(fileName, data, pos, pos + (int)length));
                    pos += (int)length;
                }
            }
            catch (Exception e)
            {
                Library.writeErrorLog("Error ParseMessages(), file " + fileName + ", " + e.Message);
            }
            return messages;
        }

        /// <summary>
        /// Drops the two filler bytes after every 1012 bytes of data.
        /// </summary>
        private static byte[] Unblock(byte[] raw)
        {
            MemoryStream data = new MemoryStream(raw.Length);
            for (int i = 0; i < raw.Length; i += BlockSize)
                data.Write(raw, i, Math.Min(BlockData, raw.Length - i));
            return data.ToArray();
        }

        /// <summary>
        /// MTI (4 characters), the primary bitmap, the secondary bitmap when bit 1 is set, then each
        /// data element whose bit is set.
        /// </summary>
        private static classMessage ParseMessage(string fileName, byte[] data, int pos, int end)
        {
            classMessage message = new classMessage();
            message.DataElement[0] = fileName;

            Take(data, ref pos, end, 4);
            byte[] bitmap = Take(data, ref pos, end, 8);
            if ((bitmap[0] & 0x80) != 0)
                bitmap = bitmap.Concat(Take(data, ref pos, end, 8)).ToArray();

            for (int bit = 2; bit <= bitmap.Length * 8; bit++)
            {
                if ((bitmap[(bit - 1) / 8] & (0x80 >> ((bit - 1) % 8))) == 0)
                    continue;
                if (!ElementLength.TryGetValue(bit, out int length))
                    throw new InvalidDataException("data element " + bit + " has no known length");
                if (length < 0)
                    length = ReadNumber(Encoding.ASCII.GetString(Take(data, ref pos, end, -length)));
                byte[] value = Take(data, ref pos, end, length);
                // DE55 (integrated circuit card data) is binary.
                message.DataElement[bit - 1] = bit == 55 ? Convert.ToHexString(value) : Encoding.ASCII.GetString(value);
            }

            if (message.DataElement[47] != null)
                ReadFee(message, message.DataElement[47]);
            return message;
        }

        /// <summary>
        /// DE48 is a run of PDS: tag (4 digits), length (3 digits), data. The first occurrence of
        /// PDS 0146 (36 characters) gives the fee: type 2, processing code 2, settlement indicator 2,
        /// currency code 3, amount 12, reconciliation currency code 3, reconciliation amount 12.
        /// </summary>
        private static void ReadFee(classMessage message, string de48)
        {
            for (int pos = 0; pos < de48.Length; )
            {
                string tag = de48.Substring(pos, 4);
                int length = ReadNumber(de48.Substring(pos + 4, 3));
                string pds = de48.Substring(pos + 7, length);
                if (tag == "0146")
                {
                    message.AdditionalData[150] = pds.Substring(6, 3);
                    message.AdditionalData[151] = pds.Substring(9, 12);
                    message.AdditionalData[152] = pds.Substring(21, 3);
                    message.AdditionalData[153] = pds.Substring(24, 12);
                    return;
                }
                pos += 7 + length;
            }
        }

        private static byte[] Take(byte[] data, ref int pos, int end, int count)
        {
            if (count > end - pos)
                throw new InvalidDataException("message at byte " + pos + " is cut short");
            byte[] value = data.AsSpan(pos, count).ToArray();
            pos += count;
            return value;
        }

        private static int ReadNumber(string digits)
        {
            if (!digits.All(char.IsAsciiDigit))
                throw new InvalidDataException("length '" + digits + "' is not digits");
            return int.Parse(digits);
        }
    }
}
