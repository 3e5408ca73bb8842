/*
 * Holds a metadata object definition together with enabled and selected flags, and serializes all
 * three to and from an AMF stream. The static constructor registers an alias that pairs a
 * server-side class name with this client class name.
 */
using global::oracle.bi.ui.cs.fwk.service;
using global::oracle.bi.ui.cs.svs.metadata;
using global::oracle.bi.ui.cs.fwk.util;
using global::oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.editor
{
    public class SelectedMetadataObj : global::oracle.bi.ui.cs.fwk.util.IExternalizable
    {
        private bool enabled;

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        private IMetadataObjDefn mdObj;

        public IMetadataObjDefn MdObj
        {
            get { return this.mdObj; }
            set { this.mdObj = value; }
        }
        private bool selected;

        public bool Selected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }

        public virtual void ReadExternal(global::oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
        {
            // The read order (enabled, then the metadata object through CSSerializer, then
            // selected) must match WriteExternal exactly. Any change to one side without the other
            // would misalign the stream.
            this.enabled = input.ReadBoolean();
            this.mdObj = (IMetadataObjDefn)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
            this.selected = input.ReadBoolean();
        }

        public virtual void WriteExternal(global::oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
        {
            output.WriteBoolean(this.enabled);
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, this.mdObj);
            output.WriteBoolean(this.selected);
        }
        static SelectedMetadataObj()
        {
            // A static constructor runs once, before the type is first used.
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.editor.SelectedMetadataObj", "oracle.bi.ui.cs.svs.editor.SelectedMetadataObj");
        }
    }
}
