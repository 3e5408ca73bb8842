/*
 * Wraps a criteria object and answers per-column questions by column id. Each per-column getter
 * first finds the column with GetColumnByID, which scans GetColumns in order and returns the first
 * column whose Id equals the given id. A null or unknown id yields null. GetColumns handles only
 * SimpleCriteriaDefn and throws NotSupportedException for other criteria, so for a non-null id the
 * per-column getters throw too.
 */
using oracle.bi.ui.cs.svs.metadata.filter;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.model;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata 
{

    public class CriteriaDescriptor : ICriteriaDescriptor
    {
        protected ICriteria criteria;

        public CriteriaDescriptor(ICriteria cMd)
        {
            criteria = cMd;
        }

        public CriteriaDefn GetCriteriaDefn()
        {
            // The stored object is cast on each call, so this getter and those built on it need it
            // to be a CriteriaDefn.
            return (CriteriaDefn)criteria;
        }

        public ICriteria GetCriteria()
        {
            return criteria;
        }

        public string GetSubJectArea()
        {
            return GetCriteriaDefn().SubjectArea;
        }

        public bool IsWithinHierarchy()
        {
            if (GetCriteriaDefn().WithinHierarchy != null)
            {
                return GetCriteriaDefn().WithinHierarchy.Value;
            }
            // if flag WithinHierarchy from criteria section is not set then it is
            // assumed reports has no hierarchical columns
            return true;
        }

        public List<IColumn> GetColumns()
        {
            // Column lists exist only on SimpleCriteriaDefn; other criteria types raise an
            // exception rather than returning an empty list.
            if (criteria is SimpleCriteriaDefn)
	        {
                SimpleCriteriaDefn sCD = (SimpleCriteriaDefn)criteria;
                return sCD.Columns;
            }
            else
            {
                throw new System.NotSupportedException("Criteria not supported.");
            }
        }

        public IFilter GetFilter()
        {
            return ((CriteriaDefn)criteria).Filter;
        }

        public IColumn GetColumnByID(string colID)
        {
            if(colID == null)
                return null;

            List<IColumn> cols = GetColumns();
            if (cols != null)
            {
                // The loop casts each entry to ColumnDefn, and the id test is an exact,
                // case-sensitive string Equals.
                foreach (ColumnDefn col in cols)
                {
                    if (col.Id != null && col.Id.Equals(colID))
                    {
                        return col;
                    }
                }
            }

            return null;
        }

        public bool? IsMeasureColumn(string colID)
        {
            if (colID == null)
                return null;

            IColumn col = GetColumnByID(colID);
            if(col != null)
            {
                // The found column is cast to ColumnDefn to read its value, and the getters below
                // follow the same lookup-then-cast pattern.
                return ((ColumnDefn)col).IsMeasureColumn;
            }

            return null;
        }

        public bool? IsDoubleColumn(string colID)
        {
            if (colID == null)
                return null;

            IColumn col = GetColumnByID(colID);
            if (col != null)
            {
                return ((ColumnDefn)col).DoubleColumn;
            }

            return null;
        }

        public DataType? GeteColumnRPDType(string colID)
        {
            if (colID == null)
                return null;

            IColumn col = GetColumnByID(colID);
            if (col != null)
            {
                return ((ColumnDefn)col).RpdDataType;
            }

            return null;
        }

        public CaptionDisplayFormat GetColumnHeading(string colID)
        {
            if (colID == null)
                return null;

            IColumn col = GetColumnByID(colID);
            if (col != null)
            {
                return ((ColumnDefn)col).ColumnHeading;
            }

            return null;
        }

        public DisplayFormat GetDisplayFormat(string colID)
        {
            if (colID == null)
                return null;

            IColumn col = GetColumnByID(colID);
            if (col != null)
            {
                return ((ColumnDefn)col).DisplayFormat;
            }

            return null;
        }

        public bool? IsHierarchicalColumn(string colID)
        {
            if (colID == null)
                return null;

            IColumn col = GetColumnByID(colID);
            // Answers true only for a HierarchicalColumnDefn; any other column, and an unknown id,
            // gives null rather than false.
            if (col != null && col is HierarchicalColumnDefn)
            {
                return true;
            }

            return null;
        }
    }
}
