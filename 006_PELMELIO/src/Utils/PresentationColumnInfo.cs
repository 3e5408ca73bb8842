/*
 * Identifies a presentation column by its subject area, table and column names. It can be built
 * from three strings or from a PresentationColumn by walking up its parents. It converts that
 * triple to a pipe-separated string and back.
 */
using System;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata;

namespace PELMELIO.Utils
{
    public class PresentationColumnInfo
    {
        private string m_subjectAreaName;
        private string m_tableName;
        private string m_columnName;

        public PresentationColumnInfo()
        {
        }

        public PresentationColumnInfo(String s, String t, String c)
        {
            m_subjectAreaName = s;
            m_tableName = t;
            m_columnName = c;
        }

        /// <summary>
        /// Requires p.Parent to be a PresentationTable whose Parent is a SubjectArea. If either
        /// parent is another type, the explicit cast throws InvalidCastException.
        /// </summary>
        public PresentationColumnInfo(PresentationColumn p)
        {
            m_columnName = p.NameDescr.Name;
            PresentationTable pt = (PresentationTable)p.Parent;
            SubjectArea sa = (SubjectArea)pt.Parent;
            m_tableName = pt.NameDescr.Name;
            m_subjectAreaName = sa.NameDescr.Name;

        }

        /**
         * @return the subjectAreaName
         */
        public String SubjectAreaName
        {
            get { return m_subjectAreaName; }
            set { m_subjectAreaName = value; }
        }

        /**
         * @return the tableName
         */
        public String TableName
        {
            get { return m_tableName; }
            set { m_tableName = value; }
        }

        /**
         * @return the columnName
         */
        public String ColumnName
        {
            get { return m_columnName; }
            set { m_columnName = value; }
        }

        /// <summary>
        /// Joins the three names with '|', so SA, T and C give "SA|T|C". A null name becomes an
        /// empty field.
        /// </summary>
        internal string Serialize()
        {
            return m_subjectAreaName + "|" + m_tableName + "|" + m_columnName;
        }

        /// <summary>
        /// Expects at least four pipe-separated fields. The first field is returned unchanged and
        /// the next three fill the names. For example, "X|SA|T|C" sets SA, T and C and returns "X".
        /// Fewer than four fields throws IndexOutOfRangeException.
        /// </summary>
        internal String Deserialize(String s)
        {
            String[] arr = s.Split('|');
            SubjectAreaName = arr[1];
            TableName = arr[2];
            ColumnName = arr[3];

            return arr[0];
        }
    }
}
