using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model{public class PropertySpec:AbstractXMLizable2,IExternalizable{private String id;public String Id{get{return id;}set{id=value;}}public override void ReadExternal(AMFObjectInput input){id=(String)CSSerializer.ReadObject(input);base.ReadExternal(input);}public override void WriteExternal(AMFObjectOutput output){CSSerializer.WriteObject(output,id);base.WriteExternal(output);}static PropertySpec(){CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.PropertySpec","oracle.bi.ui.cs.svs.model.PropertySpec");}public PropertySpec(){}}}
