/*
 * Holds a writeback setting made of an integer input size and a type string, and carries them over
 * AMF with no version check. It writes the int first, then the string, then the base class's data.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.writeback;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.metadata.writeback 
{
		/// <summary>
		/// Writeback
		/// </summary>
		public class Writeback : AbstractXMLizable, IExternalizable 
		{
				private int inputSize;
				private String type;
				public int InputSize {
						get {
								return inputSize;
						}
						set {
								this.inputSize = value;
						}
				}
				public String Type {
						get {
								return type;
						}
						set {
								this.type = value;
						}
				}
				public override void ReadExternal(AMFObjectInput input) 
				{
						// inputSize is read as a raw int, paired with WriteInt, so it has no null
						// form; a Writeback whose InputSize was never set sends 0.
						inputSize = input.ReadInt();
						type = (String)CSSerializer.ReadObject(input);
						base.ReadExternal(input);
				}
				public override void WriteExternal(AMFObjectOutput output) 
				{
						output.WriteInt(inputSize);
						CSSerializer.WriteObject(output, type);
						base.WriteExternal(output);
				}
				static Writeback()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.writeback.Writeback", "oracle.bi.ui.cs.svs.metadata.writeback.Writeback");
				}
		}
}
