// Enums the model classes and their callers name. They travel by member name, so each has the names the code uses.
namespace oracle.bi.ui.cs.svs.metadata.rpd
{
    public enum DataType
    {
        INVALID, UNKNOWN, VARBINARY, LONGVARBINARY, BINARY, NUMERIC, DECIMAL, INTEGER, SMALLINTEGER, BIGINTEGER, TINYINTEGER, BIT, FLOAT, REAL, DOUBLE, DATE, TIME, TIMESTAMP, CHAR, VARCHAR, LONGVARCHAR, INT, BIGINT, SMALLINT, MONEY, Date, DateTime, Timestamp, Double, Float, Int, Integer, Number, Real, Smallint, Time, Char, CHARN, TINYINT, DATETIME
    }
}
