/*
 * Writes .NET values to a stream in the AMF3 encoding. WriteObject dispatches on the runtime type
 * to one writer per marker. Complex objects go through ClassProxySvs for write-resolve
 * substitution, metadata and field values, and each field is then written by recursing into
 * WriteObject. Three per-stream tables give objects, strings and class metadata indexes in
 * first-seen order, so that repeats become short references; Clear resets them. A static,
 * lock-guarded cache keeps the wire class name computed for each .NET class name and is shared by
 * all instances.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

using oracle.bi.ui.cs.fwk.common;
using ClassUtil = oracle.bi.ui.cs.fwk.util.ClassUtil;
using ClassMetadata = oracle.bi.ui.cs.fwk.util.ClassMetadata;
using ClassProxySvs = oracle.bi.ui.cs.fwk.util.ClassProxySvs;
using ClassProxy = oracle.bi.ui.cs.fwk.util.ClassProxy;
using FwkException = oracle.bi.ui.cs.fwk.exception.BISvsException;

namespace oracle.bi.ui.cs.fwk.util.amf {
    public class AMF3ObjectOutput : AMFObjectOutput {

        /// <summary>
        /// Bounds of a signed 29-bit AMF3 integer (-268435456 to 268435455); values outside them
        /// are written as doubles.
        /// </summary>
        protected static readonly int
        INT_MAX_VALUE = 0x0FFFFFFF;

        protected static readonly int
        INT_MIN_VALUE = unchecked((int) 0xF0000000);

        public AMF3ObjectOutput(Stream strm)
        : base(strm) {            
            
        }

        /// <summary>
        /// Reference indexes restart at 0; the static class-name cache is kept.
        /// </summary>
        override public void Clear() {
            stringRefMap.Clear();
            objectRefMap.Clear();
            clsMetadataRefMap.Clear();
        }

        override public void WriteObject(System.Object obj) {
            if(obj == null) {WriteAMF3Null();return;}

            // A Char is written as a one-character string.
            if(obj is System.String || obj is System.Char) {
                WriteAMF3String(obj.ToString());
            } else if( obj is System.Boolean) {
                WriteAMF3Boolean((Boolean)obj);
            } else if( obj is System.Int32 
                        || obj is System.Int16
                        || obj is System.Byte) {
                WriteAMF3Integer(Convert.ToInt32(obj));
            } else if( obj is System.Int64
                        || obj is System.Double
                        || obj is System.Single) {
                // Int64 is written as a double, since AMF3 integers hold only 29 bits.
                WriteAMF3Double(Convert.ToDouble(obj));
            } else if( obj is System.DateTime) {
                WriteAMF3Date((DateTime)obj);
            } else if( obj is XmlDocument) {
                WriteAMF3XML((XmlDocument)obj);
            } else if(obj is System.Globalization.CultureInfo) {
                WriteAMF3Locale((CultureInfo)obj);
            } else {
                Type objClass = obj.GetType();
                // Byte arrays use the compact byte-array marker; every other array becomes a dense
                // AMF3 array.
                if(objClass.IsArray) {
                    // Special case for byte array
                    if(objClass.GetElementType() == typeof(Byte)) {
                        WriteAMF3ByteArray((byte[])obj);
                    } else {
                        WriteAMF3ObjectArray((Array)obj);
                    }
                } else {
                    // The object marker is written before choosing between a reference and a full
                    // body.
                    WriteType(AMF3DataType.OBJECT);
                    int refr = HasObjectReference(obj);
                    if(refr != -1) {
                        WriteObjectReference(refr, obj);
                    } else {
                        // Marking the object before its fields are written means a field that
                        // points back to obj is written as a reference instead of recursing
                        // without end.
                        MarkObjectVisited(obj);                        
                        WriteComplexObject(obj);
                    }
                }
            }

        }

        protected void WriteAMF3XML(XmlDocument doc) {
            try {
                WriteType(AMF3DataType.XML);

                int refr = HasObjectReference(doc);
                if(refr != -1) {
                    WriteObjectReference(refr, doc);
                    return;
                }

                // The document is indexed in the object table, not the string table, and is then
                // sent as its string form with a byte-length header.
                MarkObjectVisited(doc);
                //
                // Serialize String Form of Document
                //
                String docStr = XMLUtils.ToXMLStringFromDoc(doc);
                WriteAMF3UTF8(docStr);
            } catch (Exception ex) {
                log.Error(null, ex);
                throw new IOException(null, ex);
            }
        }

        protected void WriteAMF3Locale(CultureInfo obj) {
            // CultureInfo.ToString gives names such as en-US, which become en_US here; two
            // specific names are then rewritten to fixed forms, compared without regard to case.
            string locale = obj.ToString();
            // convert CS locale string to Java locale string
            if(locale != null) locale = locale.Replace('-', '_');
            if(locale.ToLower().Equals("en_cb")) locale = "en_CB";
            if(locale.ToLower().Equals("he_il")) locale = "iw_IL";

            // The locale goes through WriteStringVal, so a repeated locale name becomes a string
            // reference.
            WriteType(AMF3DataType.LOCALE);
            // by content
            WriteStringVal(locale);
        }

        protected void WriteComplexObject(Object obj) {
            try {
                // The proxy is looked up for the original type, and looked up again for the
                // replacement if WriteResolve returns a different object.
                ClassProxy proxy = proxySvs.GetProxy(obj.GetType());
                Object newObj = proxySvs.WriteResolve(obj);
                // WriteObject already gave the original object its reference index, so a
                // replacement object is not entered in the object table.
                if(newObj != obj) {
                    if(newObj == null) 
                      throw new FwkException("writeResolve() invalid null object for : "+obj);

                    proxy = proxySvs.GetProxy(newObj.GetType());
                    obj = newObj;
                }
                ClassMetadata meta = proxySvs.GetClassMetadata(obj, proxy, targetVersion);
                if(meta == null) {
                    throw new FwkException("Class Metadata unavailable for class: "+obj.GetType().FullName);
                }
                // The traits go out before any field value and list the names in GetFieldNames
                // order.
                WriteClassMetadata(meta);                

                if(!meta.externalizable) {
                    // Values are written in the same order as the names in the traits, which is
                    // how the reader pairs them.
                    Object[] fieldValues = proxySvs.GetFieldValues(obj, meta.GetFieldNames(), proxy);
                    if(fieldValues != null) {
                        foreach(Object fieldValue in fieldValues) {
                            // Recursively output each field
                            WriteObject(fieldValue);
                        }
                    }
                    // A dynamic object is followed by name/value pairs that end with an empty
                    // string; writing 1, the empty-string length, at once sends no pairs.
                    if(meta.dynamic) {
                        // empty dynamic member list, closed by the empty string
                        WriteAMF3IntegerVal(1);
                    }
                } else {
                    // The proxy writes the body itself, and the traits carried no field names.
                    proxy.WriteExternal(obj, this);
                }
            } catch ( FwkException ex ) {
                log.Error(null, ex);
                throw new IOException(null, ex);
            }
        }

        protected void WriteClassMetadata(ClassMetadata cm) {

            // Metadata is matched with Equals, which ClassMetadata does not override, so only the
            // same instance counts as already seen; the metadata cache in ClassProxySvs lets
            // repeated classes share one instance.
            int refr = HasClassMetadataReference(cm);
            if(refr != -1) {
                WriteClassMetadataReference(refr, cm);
                return;
            }

            MarkClassMetadataVisited(cm);

            int fieldCount = 0;
            String[] fieldNames = cm.GetFieldNames();
            if(!cm.externalizable && fieldNames != null) {
                fieldCount = fieldNames.Length;
            }

            // The low bits 3 mark inline traits of an inline object, 4 marks externalizable and 8
            // dynamic, and the field count sits from bit 4 up. Example: two fields with neither
            // flag give (2 << 4) | 3 = 35.
            WriteAMF3IntegerVal( (fieldCount << 4) |
                                 (cm.externalizable ? 4 : 0) | 
                                 (cm.dynamic ? 8 : 0) |
                                 3 );
                
            WriteStringVal(GetXfrmedClassName(cm));

            if(!cm.externalizable && fieldCount > 0) {

                for(int i = 0; i < fieldCount; i++) {
                    WriteStringVal(fieldNames[i]);
                }
            }
        }

        protected String GetXfrmedClassName(ClassMetadata cm) {
            string origName = cm.name;

            // A null or empty name is returned as is and is not cached.
            if(origName == null || origName.Length == 0) return origName;

            // Resolution order: the static cache, then CSClassRegister, then rewriting the package
            // root and the inner-class separator. Either result is cached under the .NET name.
            string xfrmedName = FindXfmedClassNameInCacheCS(origName);
            if(xfrmedName !=null) return xfrmedName;

            xfrmedName = CSClassRegister.GetJavaClsName(origName);
            if(xfrmedName !=null) {
                AddToXfmedClassNameCacheCS(cm.name, xfrmedName); 
                return xfrmedName;
            }

            // Only a leading root is tested, but Replace changes every occurrence of it in the
            // name.
            if(origName.StartsWith(FwkConstants.CS_PKG_ROOT)) 
                origName = origName.Replace(FwkConstants.CS_PKG_ROOT,FwkConstants.NANSERVER_PKG_ROOT);

            origName = origName.Replace(FwkConstants.INNER_CLS_SUBST,"$");
            AddToXfmedClassNameCacheCS(cm.name, origName); // origname == xfrmed name

            return origName;
        }

        /// <summary>
        /// Two threads that convert the same name at once both store the same result.
        /// </summary>
        private static void AddToXfmedClassNameCacheCS(string csName, string xfrmedName) {
            lock(xfrmedCSClassMap) {
                xfrmedCSClassMap[csName] = xfrmedName;
            }
        }

        /// <summary>
        /// Reads under the same lock that the store uses.
        /// </summary>
        private static string FindXfmedClassNameInCacheCS(string csName) {
            string val;
            lock(xfrmedCSClassMap) {
                xfrmedCSClassMap.TryGetValue(csName, out val);
            }
            return val;
        }



        protected void WriteAMF3Date(DateTime obj) {
            WriteType(AMF3DataType.DATE);

            int refr = HasObjectReference(obj);
            if(refr != -1) {
                WriteObjectReference(refr, obj);
            } else {
                MarkObjectVisited(obj);              

                // write varint 1
                WriteAMF3IntegerVal(1);

                // convert to javascript time format
                long jvm10000msDiff = unchecked( (long) 621355968000000000L);
                long tickTo10000msFactor = unchecked((long) 10000L);
                // 621355968000000000 is the DateTime tick count at the Unix epoch, and a tick is
                // 100 ns, so dividing by 10000 gives milliseconds since the epoch. The integer
                // division drops sub-millisecond ticks before the conversion to double.
                double ms = (double)( (obj.Ticks - jvm10000msDiff) / tickTo10000msFactor);

                // write it as a double
                WriteDouble(ms);
            }
        }

        protected void WriteAMF3Double(double d) {
            WriteType(AMF3DataType.DOUBLE);
            WriteDouble(d);            
        }

        protected void WriteAMF3Boolean(Boolean b) {
            if(b)
                WriteType(AMF3DataType.TRUE);
            else
                WriteType(AMF3DataType.FALSE);
        }

        protected void WriteAMF3Integer(Int32 val) {
            // Example: 300000000 is above 268435455, so it is written as a double.
            if(val < INT_MIN_VALUE || val > INT_MAX_VALUE) {
                log.Info("Upgrading out-of-range int to double: "+val);
                WriteAMF3Double(val);
            } else {
                // Keeps the low 29 bits, which turns a negative value into its 29-bit
                // two's-complement form: -1 becomes 0x1FFFFFFF, which is written in the four-byte
                // form.
                val &= 0x1FFFFFFF; // mask off high out of range int bits
                WriteType(AMF3DataType.INTEGER);
                WriteAMF3IntegerVal(val);
            }
        }

        protected void WriteAMF3Null() {
            WriteType(AMF3DataType.NULL);
        }

        protected void WriteAMF3String(String s) {
            WriteType(AMF3DataType.STRING);
            WriteStringVal(s);
        }

        protected void WriteStringVal(String val) {
            
            // An empty string is always sent inline as length 0 (value 1) and never enters the
            // string table.
            if(val.Length == 0) {   // zero length string
                WriteAMF3IntegerVal(1);
                return;
            }
            
            int refr = HasStringReference(val);
            if(refr != -1) {
                // A string reference uses the same form as an object reference: the index shifted
                // left, with a 0 low bit.
                WriteObjectReference(refr, val);
            } else {
                MarkStringVisited(val);
                WriteAMF3UTF8(val);
            }
        }

    
        protected void WriteAMF3ByteArray(Byte[] ba) {
            WriteType(AMF3DataType.BYTEARRAY);

            int refr = HasObjectReference(ba);
            if(refr != -1) {
                WriteObjectReference(refr, ba);
                return;
            }

            MarkObjectVisited(ba);                  

            // The low bit 1 marks inline data, and the length sits in the upper bits.
            WriteAMF3IntegerVal((ba.Length << 1) | 1);
            this.Write(ba);
        }

        protected void WriteAMF3ObjectArray(Array arr) {
            WriteType(AMF3DataType.ARRAY);

            int refr = HasObjectReference(arr);
            if(refr != -1) {
                WriteObjectReference(refr, arr);
                return;
            }

            MarkObjectVisited(arr);

            WriteAMF3IntegerVal((arr.Length << 1) | 1);
            
            // empty associative array (we can only do dense arrays)
            WriteAMF3IntegerVal(1);

            foreach(Object obj in arr) {
                WriteObject(obj);
            }
        }

        protected void WriteAMF3IntegerVal(Int32 val) {
            // Variable-length integer: the first one to three bytes carry 7 bits each, with the
            // high bit set when more bytes follow, and a fourth byte carries a full 8 bits.
            // Example: 300 (0x12C) is written as 0x82 then 0x2C.
            if(val < 0x80) {
                WriteByte(val);
            } else if(val < 0x4000) {
                WriteByte(((val >> 7) & 0x7F) | 0x80);
                WriteByte(val & 0x7F);
            } else if(val < 0x200000) {
                WriteByte(((val >> 14) & 0x7F) | 0x80);
                WriteByte(((val >> 7) & 0x7F) | 0x80);
                WriteByte(val & 0x7F);
            } else if(val < 0x40000000) {
                WriteByte(((val >> 22) & 0x7F) | 0x80);
                WriteByte(((val >> 15) & 0x7F) | 0x80);
                WriteByte(((val >> 8) & 0x7F) | 0x80);
                WriteByte(val & 0xFF);
            } else {
                throw new System.ArgumentException("Invalid out-of-range integer: "+val);
            }
        }
        /// <summary>
        /// Writes an UTF-8 string to the buffer.
        /// </summary>
        public void WriteAMF3UTF8(string str) {
            int strlen = str.Length;
            int utflen = 0;

            // The first pass counts encoded bytes so that the length header can come before the
            // data. Each UTF-16 char is encoded on its own, as 1 to 3 bytes.
            for (int i=0; i<strlen; i++) {
                int c = str[i];
                if(c <= 0x7F) {
                    utflen++;
                } else if(c > 0x7FF) {
                    utflen += 3;
                } else {
                    utflen += 2;
                }
            }

            // Example: é (0xE9) counts 2 bytes, so the header is (2 << 1) | 1 = 5, followed by
            // 0xC3 0xA9.
            WriteAMF3IntegerVal((utflen<<1) | 1 );

            for (int i=0; i<strlen; i++) {
                int c = str[i];

                if (c <= 0x7F) {
                    WriteByte(c);
                } else if (c > 0x07FF) {
                    WriteByte(0xE0 | ((c >> 12) & 0x0F));
                    WriteByte(0x80 | ((c >>  6) & 0x3F));
                    WriteByte(0x80 | ((c >>  0) & 0x3F));
                } else {
                    WriteByte(0xC0 | ((c >>  6) & 0x1F));
                    WriteByte(0x80 | ((c >>  0) & 0x3F));
                }
            }
        }

        protected void WriteObjectReference(int refr, object obj) {
            // The low bit 0 tells the reader that this is a reference index, not inline data.
            WriteAMF3IntegerVal(refr<<1);
        }

        protected void WriteClassMetadataReference(int refr, ClassMetadata cm) {
            // The low bits 01 mark a traits reference inside an inline object: index 2 gives (2 <<
            // 2) | 1 = 9.
            WriteAMF3IntegerVal((refr<<2)|1);
        }

        protected int HasObjectReference(object obj) {
            int refr = -1;
            if(objectRefMap.ContainsKey(obj)) {
                refr = objectRefMap[obj];
            }
            return refr;
        }

        protected void MarkObjectVisited(object obj) {
            // Indexes follow insertion order from 0, which matches the order in which the reader
            // builds its table.
            int refr = objectRefMap.Count;
            objectRefMap.Add(obj,refr);
        }

        protected int HasStringReference(string obj) {
            int refr = -1;
            if(stringRefMap.ContainsKey(obj)) {
                refr = stringRefMap[obj];
            }
            return refr;
        }

        protected void MarkStringVisited(string obj) {
            int refr = stringRefMap.Count;
            stringRefMap.Add(obj,refr);
        }

        protected int HasClassMetadataReference(ClassMetadata obj) {
            int refr = -1;
            if(clsMetadataRefMap.ContainsKey(obj)) {
                refr = clsMetadataRefMap[obj];
            }
            return refr;
        }

        protected void MarkClassMetadataVisited(ClassMetadata obj) {
            int refr = clsMetadataRefMap.Count;
            clsMetadataRefMap.Add(obj,refr);
        }

        protected void WriteType(AMF3DataType dtype) {
            BaseStream.WriteByte(Convert.ToByte(dtype));
        }

        /// <summary>
        /// Identity comparison, so two distinct objects that are Equal are still written
        /// separately, and a reference always stands for the same instance.
        /// </summary>
        protected Dictionary<Object, int> 
        objectRefMap = new Dictionary<Object, int>(
                                      32,
                                      new ClassUtil.IdentityComparer<Object>());

        protected Dictionary<ClassMetadata, int> 
        clsMetadataRefMap = new Dictionary<ClassMetadata, int>(32); // use .Equals

        /// <summary>
        /// Strings compare by value, so equal strings share one entry.
        /// </summary>
        protected Dictionary<String, int> 
        stringRefMap = new Dictionary<String, int>(32);

        /// <summary>
        /// Static and shared by every instance, hence the locks in the two helpers that use it.
        /// </summary>
        protected static Dictionary<String, String> 
		xfrmedCSClassMap = new Dictionary<String, String>(32);
    }
}
