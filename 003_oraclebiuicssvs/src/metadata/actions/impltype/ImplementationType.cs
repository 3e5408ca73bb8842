using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.metadata.actions.impltype{public class ImplementationType:AbstractXMLizable,IExternalizable{public override void ReadExternal(AMFObjectInput input){base.ReadExternal(input);}public override void WriteExternal(AMFObjectOutput output){base.WriteExternal(output);}static ImplementationType(){CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.actions.impltype.ImplementationType","oracle.bi.ui.cs.svs.metadata.actions.impltype.ImplementationType");}public ImplementationType(){}}}
