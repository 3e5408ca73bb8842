/*
 * Converts an RPD DataType to TypeUtil__DataType through a static dictionary filled on the first
 * getUtilDataType call. Several source types share a target; for example, CHAR, VARCHAR and
 * LONGVARCHAR all give STRING.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.rpd;

namespace oracle.bi.ui.cs.svs.util
{
    public class DataTypeConverter
    {
        /// <summary>
        /// Null until the first lookup fills it; shared by every caller.
        /// </summary>
        protected static Dictionary<DataType, TypeUtil__DataType> dataTypeMap;
        /// <summary>
        /// Uses Add, so running it on an already filled map throws ArgumentException on the first
        /// duplicate key; it runs only right after the map is created.
        /// </summary>
        protected static void AddEntries()
        {
            // INVALID and UNKNOWN both map to INVALID.
            dataTypeMap.Add(DataType.INVALID, TypeUtil__DataType.INVALID);
            dataTypeMap.Add(DataType.UNKNOWN, TypeUtil__DataType.INVALID);
            // All three binary kinds collapse to BINARY.
            dataTypeMap.Add(DataType.VARBINARY, TypeUtil__DataType.BINARY);
            dataTypeMap.Add(DataType.LONGVARBINARY, TypeUtil__DataType.BINARY);
            dataTypeMap.Add(DataType.BINARY, TypeUtil__DataType.BINARY);
            dataTypeMap.Add(DataType.NUMERIC, TypeUtil__DataType.DECIMAL);
            dataTypeMap.Add(DataType.DECIMAL, TypeUtil__DataType.DECIMAL);
            dataTypeMap.Add(DataType.INTEGER, TypeUtil__DataType.INT);
            dataTypeMap.Add(DataType.SMALLINTEGER, TypeUtil__DataType.SHORT);
            dataTypeMap.Add(DataType.BIGINTEGER, TypeUtil__DataType.BIGINT);
            dataTypeMap.Add(DataType.TINYINTEGER, TypeUtil__DataType.BYTE);
            dataTypeMap.Add(DataType.BIT, TypeUtil__DataType.BOOLEAN);
            dataTypeMap.Add(DataType.FLOAT, TypeUtil__DataType.FLOAT);
            // REAL maps to DECIMAL, not to FLOAT.
            dataTypeMap.Add(DataType.REAL, TypeUtil__DataType.DECIMAL);
            dataTypeMap.Add(DataType.DOUBLE, TypeUtil__DataType.DOUBLE);
            dataTypeMap.Add(DataType.DATE, TypeUtil__DataType.DATE);
            dataTypeMap.Add(DataType.TIME, TypeUtil__DataType.TIME);
            dataTypeMap.Add(DataType.TIMESTAMP, TypeUtil__DataType.TIMESTAMP);
            dataTypeMap.Add(DataType.CHAR, TypeUtil__DataType.STRING);
            dataTypeMap.Add(DataType.VARCHAR, TypeUtil__DataType.STRING);
            dataTypeMap.Add(DataType.LONGVARCHAR, TypeUtil__DataType.STRING);
        }

        public static TypeUtil__DataType getUtilDataType(DataType rpdDataType)
        {
            if (dataTypeMap == null)
            {
                dataTypeMap = new Dictionary<DataType, TypeUtil__DataType>();
                AddEntries();
            }
            // A DataType not listed in AddEntries throws KeyNotFoundException; NUMERIC and DECIMAL
            // both return DECIMAL.
            return dataTypeMap[rpdDataType];
        }
    }
}
