/*
 * Adds two view editor options to SvsOpts: an insert position for new columns and a reorder flag.
 * It serializes them before handing off to the base class's fields. The insert position is read
 * and written with a 2.0 version argument, while the reorder flag is not. Subclasses such as
 * ReportEditorSvsOpts write their own fields first and then call these methods, so the stream
 * holds the subclass fields, then these fields, then the SvsOpts fields.
 */
using global::oracle.bi.ui.cs.fwk.service;
using global::oracle.bi.ui.cs.svs.editor.view.chart;
using global::oracle.bi.ui.cs.svs.model;
using global::oracle.bi.ui.cs.svs.editor;
using global::oracle.bi.ui.cs.svs.metadata;
using global::oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.editor.view
{
    public class ViewEditorSvsOpts : global::oracle.bi.ui.cs.fwk.service.SvsOpts, global::oracle.bi.ui.cs.fwk.util.IExternalizable
    {
        // v2.0
        [ClientVersion(2.0)]
        private int insertColumnsBefore;

        /**
         * Only valid if Reorder = false
         * -1 = insert before column
         * 0 = insert before column or in column
         * 1 = insert ater column
         */
        /// v2.0
        /// <min>2.0</min>
        public int InsertColumnsBefore
        {
            get
            {
                return insertColumnsBefore;
            }
            set
            {
                this.insertColumnsBefore = value;
            }
        }
        private bool reorder;

        public bool Reorder
        {
            get
            {
                return reorder;
            }
            set
            {
                this.reorder = value;
            }
        }
        public override void ReadExternal(global::oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
        {
            // The order here (insertColumnsBefore, reorder, then base) must be mirrored exactly by
            // WriteExternal.
            this.insertColumnsBefore = input.ReadInt(2.0);
            this.reorder = input.ReadBoolean();
            base.ReadExternal(input);
        }

        public override void WriteExternal(global::oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
        {
            output.WriteInt(this.insertColumnsBefore,2.0);
            output.WriteBoolean(this.reorder);
            base.WriteExternal(output);
        }
        static ViewEditorSvsOpts()
        {
            // Registers the same kind of alias as the other option classes, pairing the
            // server-side name with this class's name.
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.editor.view.ViewEditorSvsOpts", "oracle.bi.ui.cs.svs.editor.view.ViewEditorSvsOpts");
        }
    }
}
