/*
 * Wraps a report definition and exposes its criteria columns, views and prompts as names,
 * descriptors or raw lists. Every method reads the definition through GetReportDefn, which casts
 * the base class's stored object to ReportDefn. Column and view names pass through
 * MetadataDescriptor.CloneNameDescr before they are returned. The column-based methods reject
 * criteria other than SimpleCriteriaDefn with BISvsException.
 */
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.prompt;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.model;
using System;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata 
{
    class ReportDescriptor : MetadataDescriptor, IReportDescriptor
    {
        public ReportDescriptor(ReportDefn md) : base(md) { }

        public ReportDefn GetReportDefn()
        {
            return (ReportDefn)GetMetadataObjDefn();
        }

        public List<NameDescr> GetCriteriaColumnNames()
        {
            // Null comes back when there is no report, no criteria or no column list; otherwise
            // the result holds one name per column, in column order.
            if (GetReportDefn() != null)
            {
                ICriteria criteria = GetReportDefn().Criteria;
                if (criteria != null)
                {
                    if (criteria is SimpleCriteriaDefn)
                    {
                        List<IColumn> columns = ((SimpleCriteriaDefn)GetReportDefn().Criteria).Columns;
                        if (columns == null)
                        {
                            return null;
                        }

                        List<NameDescr> names = new List<NameDescr>();
                        foreach (ColumnDefn col in columns)
                        {
                            names.Add(MetadataDescriptor.CloneNameDescr(col.NameDescr));
                        }

                        return names;
                    }
                    else
                    {
                        throw new oracle.bi.ui.cs.fwk.exception.BISvsException("Unhandled Criteria type: " + criteria.GetType());
                    }
                }
            }

            return null;
        }

        public List<NameDescr> GetViewNames()
        {
            if (GetReportDefn() != null)
            {
                List<IView> views = GetReportDefn().Views;
                if (views != null)
                {
                    List<NameDescr> names = new List<NameDescr>();
                    // The loop casts each view to ViewDefn, and names come back in the report's
                    // view order.
                    foreach (ViewDefn view in views)
                    {
                        names.Add(MetadataDescriptor.CloneNameDescr(view.NameDescr));
                    }
                    return names;
                }
            }

            return null;
        }


        public List<IView> GetViews()
        {
            // Returns the report's own view list, or null when there is no report definition.
            if (GetReportDefn() == null)
            {
                return null;
            }
            return GetReportDefn().Views;
        }

        // Reference to IViewDescriptor, ViewDescriptor implementation
        public IViewDescriptor GetViewDescriptorByName(string name)
        {
            if (GetReportDefn() != null)
            {
                List<IView> views = GetReportDefn().Views;
                if (views != null)
                {
                    // Takes the first view whose name equals the argument, builds its descriptor
                    // through the base class's create and casts it to IViewDescriptor. Null comes
                    // back when no view matches.
                    foreach (ViewDefn view in views)
                    {
                        if (view.NameDescr.Name == name)
                        {

                            return (IViewDescriptor)create(view);
                        }
                    }
                }
            }

            return null;
        }


        public ICriteriaDescriptor GetCriteriaDescriptor()
        {
            if (GetReportDefn() != null)
            {
                // A new CriteriaDescriptor is built on every call, and the report's criteria must
                // be a CriteriaDefn for this cast to succeed.
                ICriteriaDescriptor criteria = new CriteriaDescriptor((CriteriaDefn)GetReportDefn().Criteria);
                return criteria;
            }

            return null;
        }

        public bool? IsPromptColumnInCriteria(PromptDefn pDefn)
        {
            if (GetReportDefn() != null)
            {
                ICriteria criteria = GetReportDefn().Criteria;
                if (criteria != null)
                {
                    if (criteria is SimpleCriteriaDefn)
                    {
                        List<IColumn> columns = ((SimpleCriteriaDefn)GetReportDefn().Criteria).Columns;
                        if (columns == null)
                        {
                            return null;
                        }

                        // There are three outcomes: true when some column's Id equals the prompt's
                        // ColumnID, false when none does, and null when there is no report,
                        // criteria or column list.
                        foreach (ColumnDefn col in columns)
                        {
                            if (col.Id.Equals(pDefn.ColumnID))
                            {
                                return true;
                            }
                        }

                        return false;
                    }
                    else
                    {
                        throw new oracle.bi.ui.cs.fwk.exception.BISvsException("Unhandled Criteria type: " + criteria.GetType());
                    }
                }
            }

            return null;
        }


        public DataType? GetRPDColumnDataType(string sa, string columnFormula, RPDMetadataSvs rpdSvs)
        {
            // The report itself is not consulted; the lookup goes entirely to the supplied RPD
            // service with the given subject area and column formula.
            DataType? type = rpdSvs.getColumnDataType(sa, columnFormula);
            return type;
        }

        public PromptCollectionDefn GetPromptCollectionDefn()
        {
            return GetReportDefn().PromptCollection;
        }
	}
}
