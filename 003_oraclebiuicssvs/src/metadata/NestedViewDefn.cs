/*
 * Describes a nested view as an optional position plus a reference to another view, and moves both
 * over AMF ahead of the AbstractXMLizable2 fields. The class is marked ClientVersion(1.2), and
 * WriteExternal checks the target version against that same 1.2 before adding its own fields.
 */
namespace oracle.bi.ui.cs.svs.metadata {
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class A nested view defn
     */
    [ClientVersion(1.2)]
    public class NestedViewDefn : AbstractXMLizable2, INestedView
    {
        private NestedView__Position? position;
        private IViewRef viewRef;

        public NestedView__Position? Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        public IViewRef ViewRef
        {
            get
            {
                return this.viewRef;
            }
            set
            {
                this.viewRef = value;
            }
        }

        /// <summary>
        /// Reads position and then viewRef, in the order of the full write path. Because position
        /// is a nullable enum, a null from the serializer casts to null instead of throwing.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            position = (NestedView__Position?)CSSerializer.ReadObject(input);
            viewRef = (IViewRef)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
            return;
        }

        /// <summary>
        /// When the target server does not support 1.2, position and viewRef are left out and only
        /// the base fields are written. Otherwise the two fields precede the base fields, in the
        /// order ReadExternal takes them.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            if (!VersionUtil.isSupportedByServer(output.TargetVersion, 1.2)) {
                base.WriteExternal(output);
                return;
            }
            CSSerializer.WriteObject(output, position);
            CSSerializer.WriteObject(output, viewRef);
            base.WriteExternal(output);
            return;
        }

        static NestedViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.NestedViewDefn", "oracle.bi.ui.cs.svs.metadata.NestedViewDefn");
        }
    }
}
