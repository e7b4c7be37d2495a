/*
 * Writes T112 files in 1014-byte blocking to a temporary folder and checks what
 * IncommingFile.ParseMessages returns and logs. Message builds one message's bytes; Parse frames
 * each with a big-endian length, pads and blocks the data, writes the file and parses it.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace ServicesMasterCardTool.Tests
{
    public class IncommingFileTests
    {
        private static readonly string Folder = Directory.CreateTempSubdirectory().FullName;

        /// <summary>
        /// MTI 1240 and both bitmaps with the given bits, then the elements as they are written,
        /// length digits included. Each character stands for one byte.
        /// </summary>
        private static byte[] Message(params (int bit, string value)[] elements)
        {
            byte[] bitmap = new byte[16];
            // Bit 1 is always set, so the parser always reads a secondary bitmap.
            bitmap[0] = 0x80;
            foreach ((int bit, string _) in elements)
                bitmap[(bit - 1) / 8] |= (byte)(0x80 >> ((bit - 1) % 8));
            // Values are joined in the order given but read by rising bit, so elements must be
            // listed by bit number.
            string body = string.Concat(elements.Select(element => element.value));
            // Latin1 maps each character 0 to 255 to the one byte of that value, so DE55 can carry
            // raw bytes.
            return Encoding.Latin1.GetBytes("1240").Concat(bitmap).Concat(Encoding.Latin1.GetBytes(body)).ToArray();
        }

        /// <summary>
        /// Writes the messages as a file in 1014-byte blocking, then parses it.
        /// </summary>
        private static List<classMessage> Parse(string fileName, params byte[][] messages)
        {
            List<byte> data = new List<byte>();
            foreach (byte[] message in messages)
            {
                byte[] length = new byte[4];
                BinaryPrimitives.WriteInt32BigEndian(length, message.Length);
                data.AddRange(length.Concat(message));
            }
            // A file whose data fills whole blocks gets no padding; the parser then stops when the
            // data runs out.
            while (data.Count % 1012 != 0)
                data.Add(0x40);
            List<byte> file = new List<byte>();
            for (int i = 0; i < data.Count; i += 1012)
                file.AddRange(data.GetRange(i, 1012).Concat(new byte[] { 0x40, 0x40 }));
            File.WriteAllBytes(Path.Combine(Folder, fileName), file.ToArray());
            return new IncommingFile().ParseMessages(fileName, Folder);
        }

        [Fact]
        public void MessageCrossingBlockBoundaryReadsWholeAndZeroLengthEndsFile()
        {
            List<classMessage> messages = null;

            // The first message ends at byte 977, so the second one runs over byte 1012; the
            // record of length 0 ends the data before the last message.
            string log = TestLog.During(() => messages = Parse("BlocksTT112.001",
                Message((48, "9500001943" + new string('A', 943))),
                Message((2, "165123456789012345"), (4, "000000012345"), (71, "00000002")),
                new byte[0],
                Message((4, "000000000001"))));

            // The first message is 4 MTI + 16 bitmap + 3 length digits + 950 of DE48 = 973 bytes;
            // the second, with its prefix, runs from byte 977 to 1039.
            Assert.Equal(2, messages.Count);
            // DE48 there is one PDS, tag 0001 of 943 characters, so ReadFee walks it without
            // error.
            Assert.DoesNotContain("ParseMessages", log);
            Assert.Equal("5123456789012345", messages[1].DataElement[1]);
            Assert.Equal("000000012345", messages[1].DataElement[3]);
            Assert.Equal("00000002", messages[1].DataElement[70]);
        }

        [Fact]
        public void VariableLengthElementsAndIccDataAreRead()
        {
            // DE55 has length 004 for four raw bytes; its last, 0x40, is data inside a message,
            // not filler.
            classMessage message = Assert.Single(Parse("LengthsTT112.001",
                Message((2, "165123456789012345"), (48, "0100023003POI"), (55, "004\u009F\u0027\u0001\u0040"), (71, "00000002"))));

            Assert.Equal("LengthsTT112.001", message.DataElement[0]);
            Assert.Equal("5123456789012345", message.DataElement[1]);
            Assert.Equal("0023003POI", message.DataElement[47]);
            Assert.Equal("9F270140", message.DataElement[54]);
            Assert.Equal("00000002", message.DataElement[70]);
        }

        [Fact]
        public void Pds0146FillsFeeColumns()
        {
            // DE48 length 053 is 10 for PDS 0023 plus 7 + 36 for PDS 0146, whose 36 characters
            // split 2, 2, 2, 3, 12, 3, 12.
            List<classMessage> messages = Parse("FeeTT112.001",
                Message((48, "0530023003POI0146036001900414000000000500840000000000163")),
                Message((48, "0100023003POI")));

            Assert.Equal(new[] { "414", "000000000500", "840", "000000000163" }, messages[0].AdditionalData.Skip(150).Take(4));
            Assert.All(messages[1].AdditionalData.Skip(150), Assert.Null);
        }

        [Theory]
        [InlineData(7, "0000000000")] // DE7 has no known length
        [InlineData(2, "1X5123")] // a length that is not digits
        [InlineData(4, "0000")] // DE4 is 12 characters, the message ends after 4
        public void BadMessageIsLoggedAndEarlierMessagesKept(int bit, string value)
        {
            string fileName = "Bad" + bit + "TT112.001";
            List<classMessage> messages = null;

            // The bad message is second of three; its exception ends parsing, so the first is kept
            // and the third is lost.
            string log = TestLog.During(() => messages = Parse(fileName,
                Message((4, "000000012345")), Message((bit, value)), Message((4, "000000000001"))));

            Assert.Equal("000000012345", Assert.Single(messages).DataElement[3]);
            Assert.Contains("Error ParseMessages(), file " + fileName, log);
        }
    }
}
