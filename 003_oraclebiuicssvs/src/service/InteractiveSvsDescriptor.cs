/*
 * The constructor stores the service and rejects null. pageSelect may rewrite the named view's
 * page edge state on the report definition. In every case it then forwards its four arguments,
 * unchanged, to InteractionSvs.pageSelect.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.interaction;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.service
{
    /// <summary>Pages through a report view with InteractionSvs.
    /// If the report definition is available, the page edge state built from the QDR is first set on the view.</summary>
    public class InteractiveSvsDescriptor
    {
        InteractionSvs svs;

        public InteractiveSvsDescriptor(InteractionSvs intSvs)
        {
            // Assigned before the check, but the throw still aborts construction, so no instance
            // holds a null svs.
            svs = intSvs;
            if (svs == null)
            {
                throw new System.ArgumentNullException("intSvs", "InteractionSvs cannot be null");
            }
        }

        public DataModelList pageSelect(MetadataObjRef reportRef, string viewId, QDR qdr, InteractionSvsOpts opts)
        {
            // reportRef must be non-null; a null reference throws NullReferenceException here.
            if (reportRef.ObjDefn != null)
            {
                // Stays null when qdr is null or lists no member groups, and that null is still
                // written to the view below, clearing any earlier page edge state.
                PageEdgeState pageEdgeState = null;
                if (qdr != null)
                {
                    foreach (StaticMemberGroup group in qdr.MemberGroupList)
                    {
                        if (pageEdgeState == null)
                            pageEdgeState = new PageEdgeState();

                        // GroupType must be a ColumnRefExpression or null; a group with null
                        // GroupType creates the state but adds no SelectionGroup.
                        ColumnRefExpression cre = (ColumnRefExpression)group.GroupType;
                        if (cre != null)
                        {
                            SelectionGroup sg = new SelectionGroup();
                            sg.ColumnId = cre.ColumnId;
                            // Every selection group built here gets GroupId 0.
                            sg.GroupId = 0;
                            if (pageEdgeState.SelectionGroups == null)
                                pageEdgeState.SelectionGroups = new List<SelectionGroup>();
                            pageEdgeState.SelectionGroups.Add(sg);
                        }
                    }

                    if (pageEdgeState != null)
                        pageEdgeState.Qdr = qdr;
                }

                IReportDescriptor reportDesr = (IReportDescriptor)MetadataDescriptor.create(reportRef.ObjDefn);
                IViewDescriptor viewDesc = reportDesr.GetViewDescriptorByName(viewId);
                ViewDefn viewDefn = (ViewDefn)viewDesc.GetMetadataObjDefn();
                viewDefn.PageEdgeState = pageEdgeState;                
            }

            return svs.pageSelect(reportRef, viewId, qdr, opts);
        }
    }
}
