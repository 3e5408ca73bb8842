/*
 * Wraps a column from either presentation metadata or a report definition behind one type. It
 * answers whether the column is a measure and whether it is hierarchical, using whichever source
 * was supplied. MeasureLabelCol is one shared instance with neither source, and it answers false
 * to both questions. A static Button slot sits alongside it.
 */
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata;
using System.Windows.Forms;

namespace PELMELIO.Utils
{
    public class PCol_RCol
    {
        /// <summary>
        /// Only the ColumnDefn constructor sets this, so it is null when the object is built from a
        /// PresentationColumn. PresColumn is null in the opposite case.
        /// </summary>
        internal readonly ColumnDefn ReportCol;

        internal readonly PresentationColumn PresColumn;


        internal string CustomName;
        internal bool IsSubTotal;

        public PCol_RCol(PresentationColumn pCol)
        {
            PresColumn = pCol;
        }

        public PCol_RCol(ColumnDefn ColDef)
        {
            ReportCol = ColDef;
        }

        /// <summary>
        /// Uses PresColumn when it is present, treating its Aggregatable flag as the measure flag.
        /// Otherwise it reads ReportCol, which must then be non-null.
        /// </summary>
        public virtual bool IsMeasure()
        {
            bool isMeasure = false;
            if (PresColumn != null)
            {
                isMeasure = PresColumn.Aggregatable;
            }
            else
            {
                isMeasure = ReportCol.IsMeasureColumn;
            }
            return isMeasure;
        }


        /// <summary>
        /// Checks sources in the same order as IsMeasure. For a report column, being a
        /// HierarchicalColumnDefn or a subclass of it counts as hierarchical.
        /// </summary>
        public virtual bool IsHierarchical()
        {
            bool isHier = false;
            if (PresColumn != null)
            {
                isHier = PresColumn.Hierarchical;
            }
            else
            {
                isHier = (ReportCol is HierarchicalColumnDefn);
            }
            return isHier;
        }

    }


    public class MeasureLabelCol : PCol_RCol
    {
        private static MeasureLabelCol gMsrLbCol;

        public static Button MeasureLableButton { get; set; }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static MeasureLabelCol GetMeasureLabelCol()
        {
            if (gMsrLbCol == null)
            {
                gMsrLbCol = new MeasureLabelCol();
            }


            return gMsrLbCol;
        }

        /// <summary>
        /// The cast selects the PresentationColumn constructor, which leaves both sources null. The
        /// overrides below answer without reading either source.
        /// </summary>
        internal MeasureLabelCol() : base((PresentationColumn) null)
        {
        }

        public override bool IsMeasure()
        {
            return false;
        }

        public override bool IsHierarchical()
        {
            return false;
        }

    }
}
