using System;
using System.IO;
using Aging_Rack;
using FenvoVel;
using Xunit;
using ZentaNiaCom;

namespace AgingRack.Tests
{
    public class RulesTests
    {
        [Fact]
        public void RequestFrameCrcIsModbusRtu()
        {
            // 0x4B37 is the standard CRC-16/Modbus check value for the ASCII digits 123456789.
            Assert.Equal(0x4B37, Common.COM_RtuCRC(System.Text.Encoding.ASCII.GetBytes("123456789"), 0, 9));
            byte[] frame = { 0x55, 0xAA, 0xBB, 0x0A, 0x0B, 0x0C, 0x01, 0x01, 0x00 };
            // The CRC starts at offset 1, leaving out the leading 0x55, and covers the following 8
            // bytes.
            Assert.Equal(0x6C37, Common.COM_RtuCRC(frame, 1, 8));
        }

        [Fact]
        public void ResponseDecodesAndCrcCatchesCorruption()
        {
            byte[] reply = { 0xAA, 0xBB, 0x0A, 0x0B, 0x0C, 0x01, 0x81, 0x02, 0x01, 0x01, 0xE8, 0x03, 0xE8, 0x80, 0xF6, 0xFF, 0, 0 };
            ushort crc = Common.COM_RtuCRC(reply, 0, 16);
            // The CRC is stored high byte first, while the struct reads its crc field low byte
            // first, hence the swap in the comparisons below.
            reply[16] = (byte)(crc >> 8);
            reply[17] = (byte)crc;

            RESPONSE_ST resp = (RESPONSE_ST)Common.COM_BytesToStruct(reply, 0, reply.Length, typeof(RESPONSE_ST));
            Assert.Equal(18, System.Runtime.InteropServices.Marshal.SizeOf(typeof(RESPONSE_ST)));
            Assert.Equal(new byte[] { 0x0A, 0x0B, 0x0C, 0x01 }, resp.EUI);
            Assert.Equal(0x81, resp.msgType);
            Assert.Equal(2, resp.devNo);
            // Multi-byte fields are little-endian: E8 03 gives 1000, E8 80 gives 33000, and F6 FF
            // read as signed gives -10.
            Assert.Equal(1000, resp.current);
            Assert.Equal(33000, resp.voltage);
            Assert.Equal(-10, resp.temp);
            Assert.Equal(resp.crc, Common.COM_SwapUInt16(Common.COM_RtuCRC(reply, 0, 16)));

            // Flipping one bit in the low byte of the current must change the CRC.
            reply[10] ^= 1;
            Assert.NotEqual(resp.crc, Common.COM_SwapUInt16(Common.COM_RtuCRC(reply, 0, 16)));
        }

        [Fact]
        public void IniValuesRoundTrip()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "[A]\nx=1\n\n[B]\nx=old\n");
            // These calls replace an existing key, add a key to an existing section and append a
            // new section.
            Profile.WriteStringValue("B", "x", "new", path);
            Profile.WriteIntValue("A", "y", 42, path);
            Profile.WriteStringValue("C", "z", "c", path);

            Assert.Equal("new", Profile.ReadStringValue("B", "x", path));
            Assert.Equal(1, Profile.ReadIntValue("A", "x", path));
            Assert.Equal(42, Profile.ReadIntValue("A", "y", path));
            Assert.Equal("c", Profile.ReadStringValue("C", "z", path));
            // A missing key reads as an empty string, and a non-numeric value reads as 0.
            Assert.Equal("", Profile.ReadStringValue("B", "y", path));
            Assert.Equal(0, Profile.ReadIntValue("B", "x", path));
            File.Delete(path);
        }

        [Fact]
        public void EuiHexParsing()
        {
            Assert.Equal(new byte[] { 0x0A, 0x0B, 0xC0, 0xFF }, Common.COM_StrToHexByte("0A0BC0ff"));
            // A non-hex character and an odd number of digits both throw FormatException or a
            // subtype of it.
            Assert.ThrowsAny<FormatException>(() => Common.COM_StrToHexByte("0A0B0C0Z"));
            Assert.ThrowsAny<FormatException>(() => Common.COM_StrToHexByte("0A0B0C0"));
        }
    }
}
