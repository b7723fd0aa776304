using System;

namespace Dorrero.InsightII.Utilities
{
    /// <summary>
    /// Reads numbers in the device's byte order (big-endian), whatever the machine's order is.
    /// </summary>
    public static class CustomBitConverter
    {
        /// <summary>
        /// Reads two bytes from startIndex, most significant first.
        /// </summary>
        public static UInt16 ToUInt16(byte[] value, int startIndex)
        {
            return (UInt16)((value[startIndex] << 8) | value[startIndex + 1]);
        }

        /// <summary>
        /// Reads four bytes from startIndex, most significant first.
        /// </summary>
        public static UInt32 ToUInt32(byte[] value, int startIndex)
        {
            return ((UInt32)value[startIndex] << 24) | ((UInt32)value[startIndex + 1] << 16) | ((UInt32)value[startIndex + 2] << 8) | value[startIndex + 3];
        }
    }
}
