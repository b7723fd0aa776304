using System;
using System.Collections.Generic;

namespace Dorrero.InsightII.Utilities
{
    /// <summary>
    /// Class of constansts for data logging
    /// </summary>
    public class DataLoggerConstants
    {
        /// <summary>
        /// Fault log index field number
        /// </summary>
        public const UInt16 FIELD_INDEX             = 0;

        /// <summary>
        /// Fault log index (128) field number
        /// </summary>
        public const UInt16 FIELD_INDEX_WRAP        = 1;

        /// <summary>
        /// Fault log time stamp field number
        /// </summary>
        public const UInt16 FIELD_TIME_STAMP        = 2;

        /// <summary>
        /// A list of fields for the timestap  
        /// </summary>
        public static readonly List<UInt16> TIMESTAMP_FIELDS = new List<UInt16>(new UInt16[] { 2, 14, 16, 18, 20, 22, 24, 26, 28, 30 });

        /// <summary>
        /// Fault log position field number
        /// </summary>
        public const UInt16 FIELD_POSITION          = 6;

        /// <summary>
        /// Fault log data field number
        /// </summary>
        public const UInt16 FIELD_EVENT_DATA        = 7;
    }
}
