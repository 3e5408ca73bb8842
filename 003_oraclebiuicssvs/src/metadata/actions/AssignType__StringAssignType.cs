using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.metadata.actions{public class AssignType__StringAssignType:AssignType,IExternalizable{private List<String> values;public List<String> Values{get{return values;}set{values=value;}}public override void ReadExternal(AMFObjectInput input){values=(List<String>)CSSerializer.ReadGenericObject(input,typeof(List<String>));base.ReadExternal(input);}public override void WriteExternal(AMFObjectOutput output){CSSerializer.WriteObject(output,values);base.WriteExternal(output);}static AssignType__StringAssignType(){CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.actions.AssignType$StringAssignType","oracle.bi.ui.cs.svs.metadata.actions.AssignType__StringAssignType");}public AssignType__StringAssignType(){}}}
