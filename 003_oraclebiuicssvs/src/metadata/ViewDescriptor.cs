namespace oracle.bi.ui.cs.svs.metadata
{
    using System;
    using oracle.bi.ui.cs.svs.metadata.format;
    using oracle.bi.ui.cs.svs.model;

    /// <summary>
    /// ViewDescriptor
    /// </summary>
    public class ViewDescriptor : MetadataDescriptor, IViewDescriptor
    {
        /// <summary>
        /// ViewDescriptor
        /// </summary>
        public ViewDescriptor(ViewDefn md) : base(md)
        {
        }

        /// <summary>
        /// Gets the view defn.
        /// </summary>
        /// <returns></returns>
        public ViewDefn GetViewDefn()
        {
            // The constructor only accepts a ViewDefn, so this cast matches the stored definition.
            return (ViewDefn)GetMetadataObjDefn();
        }

        /// <summary>
        /// Gets the report criteria.
        /// </summary>
        /// <returns></returns>
        public ICriteria GetReportCriteria()
        {
            // The accessors below return the view's fields as stored, without copying. Changes
            // made through the returned objects change the wrapped definition.
            return GetViewDefn().ReportCriteria;
        }

        /// <summary>
        /// Determines whether [is auto preview].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is auto preview]; otherwise, <c>false</c>.
        /// </returns>
        public bool? IsAutoPreview()
        {
            // Nullable, so callers must tell "not set" apart from false.
            return GetViewDefn().AutoPreview;
        }

        /// <summary>
        /// Gets the view layout.
        /// </summary>
        /// <returns></returns>
        public ViewLayoutDefn GetViewLayout()
        {
            return GetViewDefn().ViewLayout;
        }

        /// <summary>
        /// Gets the display format.
        /// </summary>
        /// <returns></returns>
        public DisplayFormat GetDisplayFormat()
        {
            return GetViewDefn().DisplayFormat;
        }

        /// <summary>
        /// Gets the parent view NameDescr
        /// </summary>
        /// <returns></returns>
        public NameDescr GetParentViewNameDescr()
        {
            return GetViewDefn().ParentViewNameDescr;
        }

        /// <summary>
        /// Gets the parent view name.
        /// </summary>
        /// <returns></returns>
        public String GetParentViewName()
        {
            // A view without a parent gives null rather than throwing.
            if (GetParentViewNameDescr() != null) {
                return GetParentViewNameDescr().Name;
            }
            
            return null;
        }

        /// <summary>
        /// Gets the format of the view.
        /// </summary>
        /// <returns></returns>
        public ViewDefn__ViewFormat? GetViewFormat()
        {
            return GetViewDefn().ViewFormat;
        }

        /// <summary>
        /// Gets the duid.
        /// </summary>
        /// <returns></returns>
        public string GetDuid()
        {
            return GetViewDefn().Duid;
        }

        /// <summary>
        /// Gets the state of the page edge.
        /// </summary>
        /// <returns></returns>
        public PageEdgeState GetPageEdgeState()
        {
            return GetViewDefn().PageEdgeState;
        }

        /// <summary>
        /// Gets the view caption.
        /// </summary>
        /// <returns></returns>
        public Caption GetViewCaption()
        {
            // This checks the cast result for null, unlike the other accessors here, which read
            // fields directly.
            if (GetViewDefn() != null) {
                return GetViewDefn().ViewCaption;
            }
            else {
                return null;
            }
        }
    }
}
