/*
 * Reads the outer legacy layer of a stream: a one-byte type marker followed either by a strict
 * array of further marked values or by a switch into AMF3, which is handed to the wrapped AMF3
 * reader. Any other marker is rejected with an IOException, and the typed read methods throw
 * NotSupportedException. Clear and the target version are forwarded to the AMF3 reader, so both
 * layers share those settings.
 */
using System;
using System.IO;

using oracle.bi.ui.cs.fwk.util.remoting;

//---------------------------------------------------------------------------
namespace oracle.bi.ui.cs.fwk.util.amf {	
	public class LegacyObjectInput : AMFObjectInput {

		protected AMFObjectInput amf3DeSerializer;

		public LegacyObjectInput(Stream strm, AMFObjectInput amf3DeSerializer)
		: base(strm) {
			this.amf3DeSerializer = amf3DeSerializer;
		}

		override public void Clear() {
			amf3DeSerializer.Clear();
		}

		override public Object ReadObject() {			
			int dtypeVal = BaseStream.ReadByte();
			LegacyDataType type;
			try {
				// Enum.Parse accepts a numeric string even when no member has that value; such a
				// marker, or -1 at end of stream, then falls to the default case and throws there.
				type = (LegacyDataType)Enum.Parse(typeof(LegacyDataType), dtypeVal.ToString());
			} catch(System.Exception ex) {
				throw new System.IO.IOException("Invalid Legacy data type: "+dtypeVal, ex);
			}
			return ReadObjectByType(type);
		}

		override public Object ReadObject(Object newInstance) {
			return amf3DeSerializer.ReadObject(newInstance);
		}

		public Object ReadObjectByType(LegacyDataType type) {
			Object obj = null;
			switch(type) {
				
				case LegacyDataType.STRICT_ARRAY :
					obj = ReadStrictArray();
				break;				

				case LegacyDataType.AVMPLUS_OBJECT :
					obj = amf3DeSerializer.ReadObject();
				break;

				default:
					throw new System.IO.IOException("AMF0 Unsupported; type: "+type);
			}

			return obj;
		}

		protected Object ReadStrictArray(){
			
			// A negative count from ReadInt is rejected before any element is read.
			int argCount = ReadInt();
			if(argCount < 0) {
				throw new System.IO.IOException("Invalid strict array length: "+argCount);
			}
			
			var args = new System.Collections.Generic.List<Object>(); //create
			for(int i=0; i<argCount; i++) {
				LegacyDataType type = 
					(LegacyDataType)Enum.Parse(typeof(LegacyDataType),       
											  ReadByte().ToString());
                args.Add(ReadObjectByType(type));

			}

            return args.ToArray();
		}

		
		override public Object ReadElemTypedObject(Type[] typeArgs) {
			throw new NotSupportedException("LegacyObjectInput::ReadElemTypedObject");
		}
		
		override public Object ReadGenericObject(Type genType) {
			throw new NotSupportedException("LegacyObjectInput::ReadGenericObject");
		}

		override public Object ReadArrayObject(Type elemType) {
			throw new NotSupportedException("LegacyObjectInput::ReadArrayObject");
		}

		override public Object ReadArrayObject(Type elemType, AMF3DataType dataType) {
			throw new NotSupportedException("LegacyObjectInput::ReadArrayObject");
		}

		override public double TargetVersion {
			set {
				amf3DeSerializer.TargetVersion = value;
				// Only the setter is overridden, and both layers receive the same version.
				base.TargetVersion = value;
			}
		}
	}
}
//-------------------------------------------------------------------
