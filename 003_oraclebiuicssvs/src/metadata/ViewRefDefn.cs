/*
 * A view definition that points at another view through RefView, placing that one reference ahead
 * of the ViewDefn data in the AMF stream. Reading and writing both handle the reference first and
 * the base fields after.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util;
namespace oracle.bi.ui.cs.svs.metadata
{
    public class ViewRefDefn : ViewDefn, IViewRef
    {
        private IView refView;
        public IView RefView
        {
            get
            {
                return this.refView;
            }
            set
            {
                this.refView = value;
            }
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            this.refView = (IView)((object)CSSerializer.ReadObject(input, new double[0]));
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.refView, new double[0]);
            base.WriteExternal(output);
        }
        static ViewRefDefn()
        {
            // Because the alias is registered in the static constructor, the server-side name maps
            // to this type before its first use.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewRefDefn", "oracle.bi.ui.cs.svs.metadata.ViewRefDefn");
        }
    }
}
