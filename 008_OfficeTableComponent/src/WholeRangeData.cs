/*
 * Buffers per-cell values, display texts, type codes, style ids and cell references in parallel
 * arrays of one fixed size; ApplyRange fills them piecewise and the getters read them back by
 * index. The integer slots start at -1 and keep that value wherever input is absent or does not
 * parse. After the other arrays are filled, status codes can replace a value with the missing-data
 * label from the preferences.
 */
using System;
using System.Collections.Generic;

namespace OfficeTableComponent
{
    class WholeRangeData
    {
        private string[] m_vals;
        private string[] m_txts;
        private int[] m_types;
        private int[] m_cellStyles;
        private int[] m_cellRefs;
        private int m_size;
        private DataParser m_dataParser;

        /// <summary>
        /// All arrays get the same length, so every getter accepts indexes from 0 to size - 1.
        /// </summary>
        public WholeRangeData(int size, DataParser parser)
        {
            m_vals = new string[size];
            m_txts = new string[size];
            m_types = new int[size];
            m_cellStyles = new int[size];
            m_cellRefs = new int[size];

            // defaults
            for (int i = 0; i < m_types.Length; ++i)
            {
                m_types[i] = -1;
            }
            for (int i = 0; i < m_cellStyles.Length; ++i)
            {
                m_cellStyles[i] = -1;
            }
            for (int i = 0; i < m_cellRefs.Length; ++i)
            {
                m_cellRefs[i] = -1;
            }

            m_size = size;
            m_dataParser = parser;
        }

        public int Size
        {
            get { return m_size; }
        }

        public string GetVal(int iIndex)
        {
            return m_vals[iIndex];
        }

        /// <summary>
        /// Falls back to the raw value when no display text was set or the text is empty.
        /// </summary>
        public string GetTxt(int iIndex)
        {
            if ( String.IsNullOrEmpty(m_txts[iIndex]) 
                    || m_txts[iIndex].Length == 0 )
            {
                return m_vals[iIndex];
            }

            return m_txts[iIndex];
        }

        public int GetType(int iIndex)
        {
            return m_types[iIndex];
        }

        public int GetCellRef(int iIndex)
        {
            return m_cellRefs[iIndex];
        }

        public int GetCellStyle(int iIndex)
        {
            return m_cellStyles[iIndex];
        }

        /// <summary>
        /// Fills the range
        /// params must have the same size as [start-end]
        /// </summary>
        public void ApplyRange(OfficeTableComponent.SlicePreferences preferences, int start, int end, string[] vals,
            string[] txts, string[] types, string[] cellRefs, string[] cellStyles, string[] status)
        {
            // Fills indexes start to end inclusive from input arrays indexed from 0; for start 2
            // and end 4, entries 0 to 2 land at 2 to 4. The parsed arrays need at least end -
            // start + 1 entries.
            if (start < 0 || end >= m_size)
            {
                throw new ArgumentException("Range 'start' or 'end' attribute is invalid");
            }

            if (vals != null)
            {
                // CopyTo writes the whole vals array from start, so a longer array writes past
                // end, and it throws ArgumentException if it would run beyond the buffer.
                vals.CopyTo(m_vals, start);
            }

            if (txts != null)
            {
                txts.CopyTo(m_txts, start);
            }

            if (types != null)
            {
                for (int i = start, j = 0; i <= end; ++i, ++j)
                {
                    int type;
                    // An entry that does not parse as an integer leaves the slot at its previous
                    // value, or -1 if it was never set.
                    if (Int32.TryParse(types[j], out type))
                    {
                        m_types[i] = type;
                    }
                }
            }

            if (cellStyles != null)
            {
                for (int i = start, j = 0; i <= end; ++i, ++j)
                {
                    int cs;
                    if (Int32.TryParse(cellStyles[j], out cs))
                    {
                        m_cellStyles[i] = cs;
                    }
                }
            }

            if (cellRefs != null)
            {
                for (int i = start, j = 0; i <= end; ++i, ++j)
                {
                    int cellRef;
                    if (Int32.TryParse(cellRefs[j], out cellRef))
                    {
                        m_cellRefs[i] = cellRef;
                    }
                }
            }

            // Handled last, so a missing-data status overwrites any value copied from vals above.
            if (status != null)
            {
                for (int i = start, j = 0; i <= end; ++i, ++j)
                {
                    int stat;
                    bool success = Int32.TryParse(status[j], out stat);
                    if (success)
                    {
                        // When this bit is set the value becomes the configured label, but the
                        // display text is left untouched, so GetTxt still prefers a non-empty
                        // text.
                        if ((stat & 8192) != 0)  // magic value for missing data
                        {
                            m_vals[i] = preferences.missingLabelText;           // MISSING_DATA text
                        }
                    }
                }
            }

        }
    }
}
