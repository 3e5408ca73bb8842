/*
 * Defines a view on top of the MetadataObjDefn fields. It holds nullable flags and enum settings,
 * formatting, a caption, a layout, report criteria, a version string and raw XML. WriteExternal
 * writes these fifteen fields in a fixed order and then the base fields. ReadExternal must consume
 * them in the same order, because each value is taken by position and cast to its field's type.
 * One field is tied to client version 2.0 on its attribute and on both its read and write calls.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.tree;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class ViewDefn : MetadataObjDefn, IView, IMetadataObjDefn, ITreeNode, IAsyncInvocResult, IExternalizable
    {
        /// <summary>
        /// Nullable, so it goes through the object writer and can read back as null, unlike the raw
        /// booleans in MetadataObjDefn.
        /// </summary>
        private bool? autoPreview;
        /// <summary>
        /// The nullable enum fields (device family, type, usage, view format) are null when unset.
        /// Reading them expects null or a boxed value of the matching enum.
        /// </summary>
        private ViewDefn__DeviceFamily? deviceFamily;
        private DisplayFormat displayFormat;
        private string duid;

        /// <summary>
        /// This version tag goes with the 2.0 passed to ReadObject and WriteObject for this field,
        /// so the attribute and both calls should carry the same number.
        /// </summary>
        [ClientVersion(2.0)]
        private MetadataObjDefn__ExtensibleType extensibleType;

        private PageEdgeState pageEdgeState;
        private NameDescr parentViewNameDescr;
        /// <summary>
        /// Held through the ICriteria interface, so its concrete type is whatever object the
        /// serializer returns at this position.
        /// </summary>
        private ICriteria reportCriteria;
        private string rptViewVers;
        private MetadataObjDefn__Type? type;
        private ViewDefn__Usage? usage;
        private Caption viewCaption;
        private ViewDefn__ViewFormat? viewFormat;
        private ViewLayoutDefn viewLayout;
        /// <summary>
        /// The view's XML text, carried as a plain string next to the structured fields and written
        /// last among the view fields.
        /// </summary>
        private string xml;

        public bool? AutoPreview
        {
            get { return this.autoPreview; }
            set { this.autoPreview = value; }
        }
        public ViewDefn__DeviceFamily? DeviceFamily
        {
            get
            {
                return this.deviceFamily;
            }
            set
            {
                this.deviceFamily = value;
            }
        }
        public DisplayFormat DisplayFormat
        {
            get
            {
                return this.displayFormat;
            }
            set
            {
                this.displayFormat = value;
            }
        }
        public string Duid
        {
            get
            {
                return this.duid;
            }
            set
            {
                this.duid = value;
            }
        }
        public MetadataObjDefn__ExtensibleType ExtensibleType
        {
            get
            {
                return this.extensibleType;
            }
            set
            {
                this.extensibleType = value;
            }
        }
        public PageEdgeState PageEdgeState
        {
            get
            {
                return this.pageEdgeState;
            }
            set
            {
                this.pageEdgeState = value;
            }
        }
        public NameDescr ParentViewNameDescr
        {
            get { return this.parentViewNameDescr; }
            set { this.parentViewNameDescr = value; }
        }

        public ICriteria ReportCriteria
        {
            get
            {
                return this.reportCriteria;
            }
            set
            {
                this.reportCriteria = value;
            }
        }

        public string RptViewVers
        {
            get { return this.rptViewVers; }
            set { this.rptViewVers = value; }
        }

        public MetadataObjDefn__Type? Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        public ViewDefn__Usage? Usage
        {
            get
            {
                return this.usage;
            }
            set
            {
                this.usage = value;
            }
        }
        public Caption ViewCaption
        {
            get
            {
                return this.viewCaption;
            }
            set
            {
                this.viewCaption = value;
            }
        }
        public ViewDefn__ViewFormat? ViewFormat
        {
            get
            {
                return this.viewFormat;
            }
            set
            {
                this.viewFormat = value;
            }
        }
        public ViewLayoutDefn ViewLayout
        {
            get
            {
                return this.viewLayout;
            }
            set
            {
                this.viewLayout = value;
            }
        }
        public string Xml
        {
            get
            {
                return this.xml;
            }
            set
            {
                this.xml = value;
            }
        }

        /// <summary>
        /// Each cast relies on the value found at its position. Inserting or moving a field on one
        /// side only misaligns every later field. For example, swapping the duid and displayFormat
        /// lines would cast a non-null duid string to DisplayFormat and throw InvalidCastException.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.autoPreview = (bool?)CSSerializer.ReadObject(input);
            this.deviceFamily = (ViewDefn__DeviceFamily?)CSSerializer.ReadObject(input);
            this.displayFormat = (DisplayFormat)CSSerializer.ReadObject(input);
            this.duid = (string)CSSerializer.ReadObject(input);
            // Passes 2.0 to match both the write call and the ClientVersion attribute on the
            // field.
            this.extensibleType = (MetadataObjDefn__ExtensibleType)CSSerializer.ReadObject(input, 2.0);
            this.pageEdgeState = (PageEdgeState)CSSerializer.ReadObject(input);
            this.parentViewNameDescr = (NameDescr)CSSerializer.ReadObject(input);
            this.reportCriteria = (ICriteria)CSSerializer.ReadObject(input);
            this.rptViewVers = (string)CSSerializer.ReadObject(input);
            this.type = (MetadataObjDefn__Type?)CSSerializer.ReadObject(input);
            this.usage = (ViewDefn__Usage?)CSSerializer.ReadObject(input);
            this.viewCaption = (Caption)CSSerializer.ReadObject(input);
            this.viewFormat = (ViewDefn__ViewFormat?)CSSerializer.ReadObject(input);
            this.viewLayout = (ViewLayoutDefn)CSSerializer.ReadObject(input);
            this.xml = (string)CSSerializer.ReadObject(input);
            // The base metadata fields come last, after all fifteen view fields.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.autoPreview);
            CSSerializer.WriteObject(output, this.deviceFamily);
            CSSerializer.WriteObject(output, this.displayFormat);
            CSSerializer.WriteObject(output, this.duid);
            // Same 2.0 as on the read side; keep the two equal.
            CSSerializer.WriteObject(output, this.extensibleType, 2.0);
            CSSerializer.WriteObject(output, this.pageEdgeState);
            CSSerializer.WriteObject(output, this.parentViewNameDescr);
            CSSerializer.WriteObject(output, this.reportCriteria);
            CSSerializer.WriteObject(output, this.rptViewVers);
            CSSerializer.WriteObject(output, this.type);
            CSSerializer.WriteObject(output, this.usage);
            CSSerializer.WriteObject(output, this.viewCaption);
            CSSerializer.WriteObject(output, this.viewFormat);
            CSSerializer.WriteObject(output, this.viewLayout);
            CSSerializer.WriteObject(output, this.xml);
            base.WriteExternal(output);
        }

        static ViewDefn()
        {
            // Registers the nanserver-namespace view name as an alias of this class.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewDefn", "oracle.bi.ui.cs.svs.metadata.ViewDefn");
        }
    }
}
