/*
 * Static helpers for timestamps, Modbus RTU checksums, byte conversion and hex parsing. Timestamps
 * are whole seconds since the Unix epoch in UTC, and they are converted back to local time only
 * for display.
 */
using System;
using System.Runtime.InteropServices;

namespace ZentaNiaCom
{
    public static class Common
    {
        private static readonly DateTime mEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        //当前Unix时间戳(秒)
        public static uint GetTimeStampSeconds()
        {
            // The cast to uint drops the fractional seconds.
            return (uint)(DateTime.UtcNow - mEpoch).TotalSeconds;
        }

        //Unix时间戳转本地时间字符串
        public static string UnixTimeStampToString(uint timestamp)
        {
            return mEpoch.AddSeconds(timestamp).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }

        //Modbus RTU CRC16
        public static UInt16 COM_RtuCRC(byte[] buf, int start, int len)
        {
            // This is the reflected CRC-16 with start value 0xFFFF and polynomial 0xA001. It
            // covers buf[start] through buf[start+len-1].
            UInt16 crc = 0xFFFF;
            for (int i = start; i < start + len; i++)
            {
                crc ^= buf[i];
                for (int j = 0; j < 8; j++)
                {
                    crc = (crc & 1) != 0 ? (UInt16)((crc >> 1) ^ 0xA001) : (UInt16)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// Exchanges the two bytes; for example, 0x1234 becomes 0x3412.
        /// </summary>
        public static UInt16 COM_SwapUInt16(UInt16 value)
        {
            return (UInt16)((value >> 8) | (value << 8));
        }

        //字节数组转结构体
        public static object COM_BytesToStruct(byte[] buf, int offset, int len, Type type)
        {
            // Copies len bytes to unmanaged memory and marshals them into a new instance of type.
            // The block is freed in finally even if the copy or the marshalling throws.
            IntPtr ptr = Marshal.AllocHGlobal(len);
            try
            {
                Marshal.Copy(buf, offset, ptr, len);
                return Marshal.PtrToStructure(ptr, type);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        public static bool COM_BytesCompare(byte[] a, byte[] b)
        {
            // A null on either side, even on both sides, counts as not equal.
            if (a == null || b == null || a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }

        //十六进制字符串转字节数组，如"0A1B2C3D"
        public static byte[] COM_StrToHexByte(string hexString)
        {
            // Spaces are removed first, so "0A 1B" gives {0x0A, 0x1B}. An odd length throws
            // FormatException, and a pair that is not hex throws from Convert.ToByte.
            hexString = hexString.Replace(" ", "");
            if (hexString.Length % 2 != 0)
                throw new FormatException("hex length");
            byte[] bytes = new byte[hexString.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
