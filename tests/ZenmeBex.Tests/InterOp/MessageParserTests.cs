/*
 * Checks that a pipe message whose text takes more than 255 bytes comes back whole from
 * CreateMessage followed by Parse. It also checks that the length field written after the
 * operation byte spans two bytes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZenmeBex.InterOp;

namespace ZenmeBex.Tests.InterOp
{
    public class MessageParserTests
    {
        [Fact]
        public void CreateMessageThenParseKeepsTextLongerThan255Bytes()
        {
            var parser = new MessageParser(null);
            var data = new string('x', 200); // 400 bytes in UTF-16

            var bytes = parser.CreateMessage(new PipeMessage { Operation = PipeOperation.Allocation, Data = data });
            // Parse takes a list of bytes, so the array from CreateMessage is converted before it
            // is read back.
            var message = parser.Parse(bytes.ToList());

            // Operation 5, then the length 400 big-endian: 0x01, 0x90.
            Assert.Equal(new byte[] { 5, 0x01, 0x90 }, bytes.Take(3));
            Assert.Equal(PipeOperation.Allocation, message.Operation);
            // Length counts bytes, not characters: the 200 characters give 400.
            Assert.Equal(400, message.Length);
            Assert.Equal(data, message.Data);
        }
    }
}
