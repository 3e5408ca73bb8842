/*
 * Models a report as a view definition that holds a criteria object, a list of views with the
 * index of the current one, a prompt collection, a report type, an XML version string and a flag
 * for whether presentation metadata has been loaded. These fields go onto the AMF stream in a
 * fixed order ahead of the ViewDefn fields, and ReadExternal takes them back in the same order.
 * The static constructor registers the alias for this class and one for the view interface that
 * the views list is typed with.
 */
namespace oracle.bi.ui.cs.svs.metadata {
    using System.Collections.Generic;
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.prompt;

    /**
     * @class A report defn
     */
    public class ReportDefn : ViewDefn, IReport
    {
        private ICriteria criteria;
        /// <summary>
        /// Index into views. Nothing here checks it against the list's bounds, so a value past the
        /// end, or any value while views is null, is stored and transferred as given.
        /// </summary>
        private int currentViewIndex;
        private bool presentationMetadataLoaded;
        private PromptCollectionDefn promptCollection;
        private string reportType;
        private List<IView> views;
        private string xmlVersion;

        public ICriteria Criteria
        {
            get
            {
                return this.criteria;
            }
            set
            {
                this.criteria = value;
            }
        }

        public int CurrentViewIndex
        {
            get
            {
                return this.currentViewIndex;
            }
            set
            {
                this.currentViewIndex = value;
            }
        }

        public bool PresentationMetadataLoaded
        {
            get
            {
                return this.presentationMetadataLoaded;
            }
            set
            {
                this.presentationMetadataLoaded = value;
            }
        }

        public PromptCollectionDefn PromptCollection
        {
            get
            {
                return this.promptCollection;
            }
            set
            {
                this.promptCollection = value;
            }
        }

        public string ReportType
        {
            get
            {
                return this.reportType;
            }
            set
            {
                this.reportType = value;
            }
        }

        public List<IView> Views
        {
            get
            {
                return this.views;
            }
            set
            {
                this.views = value;
            }
        }

        public string XmlVersion
        {
            get
            {
                return this.xmlVersion;
            }
            set
            {
                this.xmlVersion = value;
            }
        }

        /// <summary>
        /// Reads criteria, the current view index, the loaded flag, the prompts, the report type,
        /// the views and the XML version in that order, then the ViewDefn fields. This must match
        /// WriteExternal line for line, because the int and the boolean are read as raw values and
        /// a shift would misread them together with everything after them.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            criteria = (ICriteria)CSSerializer.ReadObject(input);
            currentViewIndex = input.ReadInt();
            presentationMetadataLoaded = input.ReadBoolean();
            promptCollection = (PromptCollectionDefn)CSSerializer.ReadObject(input);
            reportType = (string)CSSerializer.ReadObject(input);
            views = (List<IView>)CSSerializer.ReadGenericObject(input, typeof(List<IView>));
            xmlVersion = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
            return;
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, criteria);
            output.WriteInt(currentViewIndex);
            output.WriteBoolean(presentationMetadataLoaded);
            CSSerializer.WriteObject(output, promptCollection);
            CSSerializer.WriteObject(output, reportType);
            CSSerializer.WriteObject(output, views);
            CSSerializer.WriteObject(output, xmlVersion);
            base.WriteExternal(output);
            return;
        }

        static ReportDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ReportDefn", "oracle.bi.ui.cs.svs.metadata.ReportDefn");
            // Registers the server-side view class name against the IView interface name, which is
            // the element type of the views list.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.View", "oracle.bi.ui.cs.svs.metadata.IView");
        }
    }
}
