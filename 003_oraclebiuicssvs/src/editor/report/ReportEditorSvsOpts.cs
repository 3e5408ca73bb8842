using global::oracle.bi.ui.cs.svs.editor.view;
using global::oracle.bi.ui.cs.fwk.util;
using global::oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.editor.report
{
    public class ReportEditorSvsOpts : global::oracle.bi.ui.cs.svs.editor.view.ViewEditorSvsOpts, global::oracle.bi.ui.cs.fwk.util.IExternalizable
    {
        private bool createDefaultViews;

        public bool CreateDefaultViews
        {
            get { return this.createDefaultViews; }
            set { this.createDefaultViews = value; }
        }

        /**
         * Use parseAllModels parameter when there are multiple models and the metadata objects
         * to be added are not qualified with their model. Then BI server tries to resolve the specified objects
         * from all models, which can be a performance bottleneck when there are lots of models.
         * When this paramter is set to false, special resolution logic is used to pick the candidate amongst multiple models.
         * If the resolution is ambiguous, it could fail with table ambiguous error.
         * When this parameter is turned on, BI server tries to parse all models to get the complete metadata information
         * for all the objects. This can result in huge performance degradation when the models are big.
         * So this option is provided for developers to use at their discretion.
         * When there is 0 or 1 model, this option is not used.     
         */
        private bool parseAllModels;

        public bool ParseAllModels
        {
            get { return this.parseAllModels; }
            set { this.parseAllModels = value; }
        }

        /**
         * Should BI Server parse & return all views that reference the subject area contents
         * This is an Analysis in Catalog specific option and is not yet supported by Answers
         * This option reduces the number of calls to be made by AiC to get analysis views
         * So several calls to metadata service are automatically handled in the call to Nanserver     
         */
        // v2.0
        [ClientVersion(2.0)]
        private bool parseViews;

        public bool ParseViews
        {
            get { return this.parseViews; }
            set { this.parseViews = value; }
        }

        /***
         * By default (i.e. skipAddingExistingColumn = false)
         * NQSErrorCodes.SVS_METADATA_MODEL_AMBIGUOUS_OBJECT_REF is returned when there's already a column included in the view
         * 
         * When this option is set (i.e. skipAddingExistingColumn = true)
         * and an existing column is added, references are replaced instead and no exception is thrown.
         */
        // v2.0
        [ClientVersion(2.0)]
        private bool skipAddingExistingColumn = false;

        public bool SkipAddingExistingColumn
        {
            get { return this.skipAddingExistingColumn; }
            set { this.skipAddingExistingColumn = value; }
        }

        private bool stateful = false;

        public bool Stateful
        {
            get { return this.stateful; }
            set { this.stateful = value; }
        }

        // v2.0
        [ClientVersion(2.0)]
        private bool updateViews;

        public bool UpdateViews
        {
            get { return this.updateViews; }
            set { this.updateViews = value; }
        }
        /// <summary>
        /// Read order must match WriteExternal exactly. That order is createDefaultViews,
        /// parseAllModels, parseViews, skipAddingExistingColumn, stateful, updateViews, then the
        /// ViewEditorSvsOpts fields through base.ReadExternal.
        /// </summary>
        public override void ReadExternal(global::oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
        {
            this.createDefaultViews = input.ReadBoolean();
            this.parseAllModels = input.ReadBoolean();
            // parseViews, skipAddingExistingColumn and updateViews carry the 2.0 version tag,
            // matching their ClientVersion attributes. The other booleans are read untagged.
            this.parseViews = input.ReadBoolean(2.0);
            this.skipAddingExistingColumn = input.ReadBoolean(2.0);
            this.stateful = input.ReadBoolean();
            this.updateViews = input.ReadBoolean(2.0);
            // The base fields come after this class's six booleans. The subclass fields therefore
            // sit at the front of the stream, ahead of insertColumnsBefore and reorder.
            base.ReadExternal(input);
        }

        /// <summary>
        /// This mirrors ReadExternal field for field, including which writes carry the 2.0 tag.
        /// Adding a field means inserting it at the same position in both methods.
        /// </summary>
        public override void WriteExternal(global::oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
        {
            output.WriteBoolean(this.createDefaultViews);
            output.WriteBoolean(this.parseAllModels);
            output.WriteBoolean(this.parseViews,2.0);
            output.WriteBoolean(this.skipAddingExistingColumn,2.0);
            output.WriteBoolean(this.stateful);
            output.WriteBoolean(this.updateViews,2.0);
            base.WriteExternal(output);
        }
        /// <summary>
        /// Registers the alias that pairs the server class name with this client class. Without it,
        /// objects of this type coming back from the server would not be recognised as
        /// ReportEditorSvsOpts.
        /// </summary>
        static ReportEditorSvsOpts()
        {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.editor.report.ReportEditorSvsOpts", "oracle.bi.ui.cs.svs.editor.report.ReportEditorSvsOpts");
        }
    }
}
