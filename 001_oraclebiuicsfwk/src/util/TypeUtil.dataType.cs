using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.fwk.util
{
    /// <summary>
    /// This enum lists out the various data types that are supported by the BI server
    /// </summary>
    /// <remarks> Primarily used to aid the server side code in returning the appropriate response to the
    /// caller (client)
    /// </remarks>
    public enum TypeUtil__DataType
    {
        /// <summary>
        /// Ordinals are fixed by position, so members must not be reordered or inserted in the
        /// middle; append new members before UNKNOWN at the end.
        /// </summary>
        INVALID,    // 0
        BOOLEAN,    // 1
        BYTE,       // 2
        SHORT,      // 3
        INT,        // 4
        LONG,       // 5
        BIGINT,     // 6
        CHAR,       // 7
        STRING,     // 8
        FLOAT,      // 9
        DOUBLE,     // 10
        DECIMAL,    // 11
        DATE,       // 12
        TIME,       // 13
        DATETIME,   // 14
        TIMESTAMP,  // 15
        BINARY,     // 16
        OBJECT,     // 17
        UNKNOWN     // 18
    }

    /// <summary>
    /// Ordinals differ from the matching DataType members, for example INT is 2 here but 4 in
    /// TypeUtil__DataType.
    /// </summary>
    public enum TypeUtil__PrimitiveNumberType
    {
        BYTE,       // 0
        SHORT,      // 1
        INT,        // 2
        LONG,       // 3
        FLOAT,      // 4
        DOUBLE      // 5
    }

    /// <summary>
    /// This enum includes BOOLEAN and CHAR, so its ordinals are offset from
    /// TypeUtil__PrimitiveNumberType.
    /// </summary>
    public enum TypeUtil__PrimitiveType
    {
        BOOLEAN,    // 0
        BYTE,       // 1
        SHORT,      // 2
        INT,        // 3
        LONG,       // 4
        CHAR,       // 5
        FLOAT,      // 6
        DOUBLE      // 7
    }
}
