/*
 * Declares access and protection bit values for memory-mapped I/O; protection values are flags
 * that can be combined.
 */
using System;

namespace Dorrero.InsightII.Utilities.MemoryMappedIO
{
    public enum MapAccess : int
    {
        FileMapCopy      = 1,
        FileMapWrite     = 2,
        FileMapRead      = 4,
        /// <summary>
        /// 31 sets the five low bits, covering Copy, Write and Read.
        /// </summary>
        FileMapAllAccess = 31
    }

    [Flags]
    public enum MapProtection : int
    {
        PageNone          = 0,
        PageReadOnly      = 0x02,
        PageReadWrite     = 0x04,
        PageWriteCopy     = 0x08,
        SecImage          = 0x1000000,
        SecReserve        = 0x4000000,
        SecCommit         = 0x8000000,
        SecNoCache        = 0x10000000
    }
}
