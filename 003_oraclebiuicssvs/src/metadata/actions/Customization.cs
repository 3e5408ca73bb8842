using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.metadata.actions{public class Customization:AbstractXMLizable,IExternalizable{private Nullable<Boolean> invokeConfirmation;public Nullable<Boolean> InvokeConfirmation{get{return invokeConfirmation;}set{invokeConfirmation=value;}}public override void ReadExternal(AMFObjectInput input){invokeConfirmation=(Nullable<Boolean>)CSSerializer.ReadObject(input);base.ReadExternal(input);}public override void WriteExternal(AMFObjectOutput output){CSSerializer.WriteObject(output,invokeConfirmation);base.WriteExternal(output);}static Customization(){CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.actions.Customization","oracle.bi.ui.cs.svs.metadata.actions.Customization");}public Customization(){}}}
