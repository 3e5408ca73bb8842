/*
 * AMF3ObjectInput decodes AMF3 values from a stream into .NET objects. ReadObject reads a one-byte
 * type marker and dispatches to a reader for that type. Strings, objects (including arrays, dates,
 * byte arrays and XML) and class traits each have a reference table, so a repeated value arrives
 * as an index into what was already read; Clear empties all of them. Complex objects are created
 * through the class proxy service and registered before their fields are read. ReadResolve may
 * substitute a different object, and that substitute is recorded for later references.
 * ReadArrayObject, ReadGenericObject and ReadElemTypedObject let callers such as GenericResult
 * supply element types.
 */
namespace oracle.bi.ui.cs.fwk.util.amf
{
	using Log = oracle.bi.ui.cs.fwk.util.ILog;
	using LogManager = oracle.bi.ui.cs.fwk.util.LogManager;
	using BISvsException = oracle.bi.ui.cs.fwk.exception.BISvsException;
	using CommandID = oracle.bi.ui.cs.fwk.common.CommandID;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using Type = System.Type;

	public class AMF3ObjectInput : AMFObjectInput
	{
		/// <summary>
		/// Index i in each list is wire reference i; entries are appended in the order the values
		/// are first read, and the code that reads them later depends on that order.
		/// </summary>
		protected List<object> objectRefList = new List<object>(64);
		protected List<string> stringRefList = new List<string>(64);
		protected List<ClassMetadata> clsMetadataRefList = new List<ClassMetadata>(32);

		/// <summary>
		/// Maps an object's reference index to the object ReadResolve returned for it, so later
		/// references receive the substitute rather than the original.
		/// </summary>
		protected Dictionary<int, object> alternateObjectMap = new Dictionary<int, object>(16);
		
		public AMF3ObjectInput(Stream strm) : base(strm)
		{
		}

		/// <summary>
		/// After Clear, reference numbering restarts at zero; a reference to an index that has not
		/// been added since then throws ArgumentOutOfRangeException from the list indexer.
		/// </summary>
		public override void Clear()
		{
			stringRefList.Clear();
			objectRefList.Clear();
			clsMetadataRefList.Clear();
			alternateObjectMap.Clear();
		}
			


		public AMF3DataType ReadDataType()
		{
			// BaseStream.ReadByte returns -1 at end of stream, and Enum.Parse accepts any numeric
			// string, so an undefined code gets past this point and is rejected by
			// ReadObjectByType's default case.
			int refr = BaseStream.ReadByte();
			try
			{
                return (AMF3DataType)Enum.Parse(typeof(AMF3DataType), refr.ToString());
			} catch (System.Exception e)
			{
				throw new IOException("Invalid AMF3 data type: " + refr, e);
			}
		}

		public override object ReadObject()
		{
			AMF3DataType type = ReadDataType();
			return ReadObjectByType(type);
		}

        /// <summary>
        /// Starts at the object header, so the caller must already have consumed the OBJECT marker,
        /// as GenericResult and ReadGenericObject do.
        /// </summary>
        public override object ReadObject(object newInstance) {
            return ReadComplexObject(newInstance);
        }
		
		/// <summary>
		/// A BISvsException is logged and rethrown wrapped in an IOException; any other exception
		/// propagates unchanged.
		/// </summary>
		protected object ReadObjectByType(AMF3DataType type)
		{
			try
			{
				switch (type)
				{
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.STRING:
					return ReadAMF3String();
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.OBJECT:
					return ReadComplexObject();
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.INTEGER:
					int i = ReadAMF3IntegerVal();
					// Sign extend the 29 bit value
					i = (i << 3) >> 3;
					return i;
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.TRUE:
					return ReadAMF3Boolean(true);
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.FALSE:
					return ReadAMF3Boolean(false);
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.DOUBLE:
					return ReadAMF3Double();
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.NULL:
					return ReadAMF3Null();
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.ARRAY:
					return ReadAMF3Array();
				// UNDEFINED yields null, the same result as NULL.
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.UNDEFINED:
					return null;
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.XML_DOC:
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.XML:
					return ReadAMF3XML();
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.DATE:
					return ReadAMF3Date();
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.BYTEARRAY:
					return ReadAMF3ByteArray();
				case oracle.bi.ui.cs.fwk.util.amf.AMF3DataType.LOCALE:
					return ReadAMF3Locale();
				default:
					throw new IOException("Unsupported type: " + type);
				}
			}
			catch (BISvsException bse)
			{
				BISvsException.LogException(bse, null, log);
				throw new IOException(null, bse);
			}
		}

		protected double ReadAMF3Double()
		{
			double result = ReadDouble();
			return result;
		}

		protected bool ReadAMF3Boolean(bool b)
		{
			return b;
		}
		protected object ReadAMF3Null()
		{
			return null;
		}
		/// <summary>
		/// Underscores become hyphens, e.g. "en_US" becomes "en-US", and an empty string gives the
		/// invariant culture; ReadAMF3String never returns null here.
		/// </summary>
		protected CultureInfo ReadAMF3Locale()
		{
			string locale = ReadAMF3String();
			if (locale != null)
			{
				locale = locale.Replace('_', '-');
			}

			// Compared lower-cased; the two listed names are replaced before CultureInfo is
			// constructed.
			if (locale.ToLower().Equals("en-cb"))
			{
				locale = "en-029";
			}

			if (locale.ToLower().Equals("iw-il"))
			{
				locale = "he-IL";
			}

			return new CultureInfo(locale);
		}
		
		/// <summary>
		/// Low bit 0 means a reference to an earlier string: header 0x04 refers to entry 2. Low bit
		/// 1 means an inline string of refr&gt;&gt;1 bytes: header 0x07 means 3 bytes. An empty
		/// string is returned without entering the table, so it never takes up a reference index.
		/// </summary>
		protected string ReadAMF3String()
		{
			int refr = ReadAMF3IntegerVal();
			if ((refr & 1) == 0)
			{
				return GetVisitedString(refr >> 1);
			}
			int len = refr >> 1;
			if (len == 0)
			{
				return "";
			}
			string str = ReadAMF3UTF8(len);
			MarkStringVisited(str);
			return str;
		}
		
		protected object ReadAMF3Array()
		{
			return ReadAMF3Array(typeof(object));
		}

		/// <summary>
		/// The header is either a reference or a dense count, e.g. 0x07 means 3 elements. If the
		/// first key is non-empty, the result is a Dictionary of key/value pairs read until an
		/// empty key, and a repeated key makes Add throw ArgumentException. Otherwise the result is
		/// an array of elemType. Either container is registered before its contents are read, so
		/// nested references back to it resolve.
		/// </summary>
		protected object ReadAMF3Array(Type elemType)
		{
			int refr = ReadAMF3IntegerVal();
			if ((refr & 1) == 0)
			{
				return GetVisitedObject(refr >> 1);
			}
		
			int len = refr >> 1;
			string key = ReadAMF3String();
			if ((key != null) && (key.Length != 0))
			{
				//Map encoding...
				IDictionary<object, object> map = new Dictionary<object, object>();
				MarkObjectVisited(map);
				while ((key != null) && (key.Length > 0))
				{
					object item = ReadObject();
					map.Add(key, item);
					key = ReadAMF3String();
				}
				return map;
			}
		
			Array elems = Array.CreateInstance(elemType, len);
			MarkObjectVisited(elems);
			Type[] typeArgs = CSTypeUtil.GetArrayValueElemTypeArgs(elems.GetType());
			for (int i = 0; i < len; i++)
			{
				object elem = ReadElemTypedObject(typeArgs);
				elems.SetValue(elem, i);
			}
			return elems;
		}

		protected object ReadComplexObject()
		{
            return ReadComplexObject(null);
		}

        /// <summary>
        /// The header's low bit 0 means a reference. Otherwise the traits are read, the type is
        /// resolved through its concrete name, and an instance is created unless newInstance was
        /// supplied. The instance is registered before its fields so that cyclic references find
        /// it. References read before ReadResolve runs still see the unresolved instance; only
        /// later references get the substitute. Every exception goes to
        /// BISvsException.ThrowException, and null is returned only if that call returns normally.
        /// </summary>
        protected object ReadComplexObject(object newInstance) {
			try
			{
				int refr = ReadAMF3IntegerVal();
                if ((refr & 1) == 0) //no flags set, object is a reference
				{
                    object res = GetVisitedObject(refr >> 1); // cut off flag for object ref
					return res;
				}

				ClassMetadata cmd = ReadClassMetadata(refr);

				string concreteClassName = proxySvs.GetConcreteClassName(cmd.name);
				if (concreteClassName == null) {
					concreteClassName = cmd.name;
				}
				Type type = CSTypeUtil.GetType(concreteClassName);
				ClassProxy objProxy = proxySvs.GetProxy(type);
				object ret;
				if (newInstance == null) {
					ret = objProxy.NewInstance(type);
				}
                else {
                    ret = newInstance;
                }

				// Records the reference index this object is about to take, so that a substitute
				// from ReadResolve can be filed under the same index.
				int objRefExceptAlias = objectRefList.Count; //index of next new object reference
				MarkObjectVisited(ret);
				if (cmd.externalizable)
				{
					objProxy.ReadExternal(ret, this);
				}
				else
				{
                    // Sealed values arrive in trait order and are set together; dynamic members
                    // then follow as name/value pairs until an empty name.
                    String[] fieldNames = cmd.GetFieldNames();
                    object[] values = new object[fieldNames.Length];
                    for (int i = 0; i < fieldNames.Length; i++)
                        values[i] = ReadObject();
                    proxySvs.SetFieldValues(ret, fieldNames, values, objProxy);
                    if (cmd.dynamic)
                    {
                        while (true)
                        {
                            string name = ReadAMF3String();
                            if (name == null || name.Length == 0)
                                break;
                            object value = ReadObject();
                            proxySvs.SetFieldValue(ret, name, value, objProxy);
                        }
                    }
				}
				object resolved = proxySvs.ReadResolve(ret, objProxy);
				if (resolved != ret)
				{
					alternateObjectMap.Add(objRefExceptAlias, resolved);
					ret = resolved;
				}
				return ret;
			}
			catch (System.Exception e)
			{
				BISvsException.ThrowException(e, log);
			}
			return null;
		}

		/// <summary>
		/// Bit 0 is already 1 here. Bit 1 clear means a traits reference, at index refr&gt;&gt;2.
		/// Otherwise bit 2 marks externalizable, bit 3 marks dynamic, and refr&gt;&gt;4 is the
		/// field count. For example, 0x0B gives a dynamic, non-externalizable class with 0 sealed
		/// fields, and 0x13 gives one sealed field. New traits are registered only after their
		/// names are read.
		/// </summary>
		protected ClassMetadata ReadClassMetadata(int refr)
		{
			if ((refr & 3) == 1)
			{
				return GetVisitedClassMetadata(refr >> 2);
			}

			ClassMetadata cmd = new ClassMetadata();
			cmd.externalizable = (refr & 4) == 4;
			cmd.dynamic = (refr & 8) == 8;

			int fieldCnt = refr >> 4;

			cmd.name = ReadAMF3String();

			string[] fieldNames = new string[fieldCnt];
			for (int i = 0;i < fieldCnt; i++)
			{
				fieldNames[i] = ReadAMF3String();
			}

			cmd.SetFieldNames(fieldNames);
			MarkClassMetadataVisited(cmd);
			return cmd;
		}

		/// <summary>
		/// Same reference/length header as strings, but byte arrays share the object table; an
		/// inline array of any length is registered.
		/// </summary>
		protected byte[] ReadAMF3ByteArray()
		{

			int refr = ReadAMF3IntegerVal();
			if ((refr & 1) == 0)
			{
				return (byte[])GetVisitedObject(refr >> 1);
			}
			int len = refr >> 1;
			byte[] bytes = ReadByteArray(len);
			MarkObjectVisited(bytes);
			return bytes;
		}
		
		/// <summary>
		/// The inline form is milliseconds since the Unix epoch as a double. The fraction is
		/// dropped, the value is scaled by 10000 ticks per millisecond and offset by the epoch's
		/// tick count, so 0 ms gives 621355968000000000 ticks. Results below DateTime.MinValue are
		/// clamped. The DateTime is boxed into the object table, and a later reference unboxes it.
		/// </summary>
		protected DateTime ReadAMF3Date()
		{
			int refr = ReadAMF3IntegerVal();
			if ((refr & 1) == 0)
			{
				return (DateTime)GetVisitedObject(refr >> 1);
			}

            long millis = (long)ReadDouble();
            var ticks = (long)621355968000000000L;
            var mill = (long)10000;
            var sum = millis * mill + ticks;
            
            if (sum < DateTime.MinValue.Ticks)
            {

                sum = DateTime.MinValue.Ticks;
                log.Warn("Date is B.C.E. Tick count (in Nano Seconds) is " + sum);
            }
			DateTime dt = new DateTime(sum);
            MarkObjectVisited((object)dt);
			return dt;
		}

		// See http://en.wikipedia.org/wiki/UTF-8
		protected string ReadAMF3UTF8(int length)
		{
			byte[] buf = new byte[length];
			ReadFully(buf, 0, length);
			int i = 0, j = 0;
			int c, c1, c2;
			char[] arr = new char[length];
			while (i < length)
			{
				c = buf[i++] & 0xFF;
				if (c <= 0x7F)
				{ // 1bytes format 0XXX XXXX
					arr[j] = (char)c;
				}
				else
				{
					switch (c >> 4)
					{
						case 12:
						case 13:
							{ // 2bytes format 110X XXXX
								c1 = buf[i++];
								if ((c1 & 0xC0) != 0x80)
								{ // Invalid 2bytes encoding. If MSB bits are not 10
									throw new System.Exception("UTFDataFormatException");
								}
								arr[j] = (char)(((c & 0x1F) << 6) | (c1 & 0x3F));
								break;
							}
						case 14:
							{ // 3 bytes format 1110 XXXX
								c1 = buf[i++];
								c2 = buf[i++];
								if (((c1 & 0xC0) != 0x80) || ((c2 & 0xC0) != 0x80))
								{ // Invalid 3bytes encoding. If MSB bits are not 10 for all 2 bytes
									throw new System.Exception("UTFDataFormatException");
								}
								arr[j] = (char)(((c & 0x0F) << 12) | ((c1 & 0x3F) << 6) | ((c2 & 0x3F) << 0));
								break;
							}
						default:
						{ // Invalid byte format. 6th and 7th bits are set. MSB is 11
							throw new System.Exception("UTFDataFormatException");
						}
					}
				}
				j++;
			}
			return new string(arr, 0, j);
		}	

		
		/// <summary>
		/// A variable-length integer of up to 4 bytes. Each of the first three bytes gives 7 bits
		/// and uses its high bit to signal that more bytes follow; a fourth byte gives all 8 bits,
		/// for 29 in total. For example, 0x81 0x00 gives 128, and 0x81 0x80 0x00 gives 16384.
		/// </summary>
		protected int ReadAMF3IntegerVal()
		{
			int val = ReadUnsignedByte();
			if (val < 128)
			{
				return val;
			}
			int v = (val & 0x7F) << 7;
			val = ReadUnsignedByte();
			if (val < 128)
			{
				return v | val;
			}
			v = (v | (val & 0x7F)) << 7;
			val = ReadUnsignedByte();
			if (val < 128)
			{
				return v | val;
			}
			v = (v | (val & 0x7F)) << 8;
			val = ReadUnsignedByte();
			return v | val;
		}

		/// <summary>
		/// XML text uses the object table, not the string table. Inline text, including an empty
		/// one, is registered before parsing, and any failure is logged and rethrown as an
		/// IOException.
		/// </summary>
		protected object ReadAMF3XML()
		{
			try
			{
				string xmlstr = null;
				int refr = ReadAMF3IntegerVal();
				if ((refr & 1) == 0)
				{
					xmlstr = (string)GetVisitedObject(refr >> 1);
				}
				else
				{
					int len = refr >> 1;
					if (len == 0)
					{
						xmlstr = "";
					}
					else
					{
						xmlstr = ReadAMF3UTF8(len);
					}
					MarkObjectVisited(xmlstr);
				}
				return XMLUtils.ToDocFromXMLString(xmlstr);
			}
			catch (System.Exception e)
			{
				BISvsException.LogException(e, null, log);
				throw new System.IO.IOException(null, e);
			}
		}

		protected object GetVisitedObject(int refr)
		{
			// A null from the alternate map is treated as "no substitute", and the lookup then
			// falls back to the list entry.
			object o = alternateObjectMap.MapGet(refr);
			if (o != null)
			{
				return o;
			}
			o = objectRefList[refr];
            return o;
		}

		protected void MarkObjectVisited(object obj)
		{
			objectRefList.Add(obj);
		}

		protected string GetVisitedString(int refr)
		{
			string str = stringRefList[refr];
			return str;
		}

		protected void MarkStringVisited(string str)
		{
			stringRefList.Add(str);
		}

		protected ClassMetadata GetVisitedClassMetadata(int refr)
		{
			ClassMetadata clsMetadata = clsMetadataRefList[refr];
			return clsMetadata;
		}

		protected void MarkClassMetadataVisited(ClassMetadata cm)
		{
			clsMetadataRefList.Add(cm);
		}

		/// <summary>
		/// A null typeArgs means an untyped read. If typeArgs[0] is an array type, typeArgs[1] must
		/// hold the element type; otherwise typeArgs[0] is instantiated and filled.
		/// </summary>
		public override object ReadElemTypedObject(Type[] typeArgs)
		{
			if (typeArgs == null)
			{
				return ReadObject();
			}
			Type type = typeArgs[0];
			if (CSTypeUtil.IsArrayType(type))
			{
				return ReadArrayObject(typeArgs[1]);
			}
			return ReadGenericObject(typeArgs[0]);
		}



		/// <summary>
		/// Only NULL or OBJECT markers are accepted. If the object header turns out to be a
		/// reference, the earlier object is returned and the new instance is discarded.
		/// </summary>
		public override object ReadGenericObject(Type genType)
		{
			AMF3DataType amfType = ReadDataType();
			if (amfType == AMF3DataType.NULL) // NULL
			{
				return null;
			}
			if (amfType == AMF3DataType.OBJECT) // OBJECT
			{
				object inst = CSTypeUtil.GenericInstance(genType);
				return ReadObject(inst);
			}
			throw new Exception("Invalid ReadMapObject() call with type: " + amfType);
		}

		public override object ReadArrayObject(Type elemType)
		{
			AMF3DataType amfType = ReadDataType();
			return ReadArrayObject(elemType, amfType);
		}

		/// <summary>
		/// The marker has already been consumed by the caller. For BYTEARRAY, elemType is ignored
		/// and a byte[] is returned.
		/// </summary>
		public override object ReadArrayObject(Type elemType, AMF3DataType dataType)
		{
			if (dataType == AMF3DataType.NULL)
			{
				return null;
			}
			if (dataType == AMF3DataType.ARRAY)
			{
				return ReadAMF3Array(elemType);
			}
			if (dataType == AMF3DataType.BYTEARRAY)
			{
				return ReadAMF3ByteArray();
			}
			throw new Exception("Invalid ReadArrayObject() call with type: " + dataType);
		}

	}

}
