/*
 * AMFObjectInput is an abstract BinaryReader that adds big-endian primitive reads and gating by
 * version. Most reads take optional annotatedVersions. When VersionUtil reports that targetVersion
 * is not supported by them, the read consumes nothing and returns a default: 0, false, an empty
 * string or null. AMFObjectOutput skips the matching write under the same test. Subclasses
 * implement the AMF object reads, and the params overloads below wrap those reads in the same
 * gate. Each instance fetches the class proxy service when it is constructed.
 */
namespace oracle.bi.ui.cs.fwk.util.amf
{
	using Log = oracle.bi.ui.cs.fwk.util.ILog;
	using LogManager = oracle.bi.ui.cs.fwk.util.LogManager;
	using BISvsManagerBase = oracle.bi.ui.cs.fwk.service.BISvsManagerBase;
	using System;
	using System.IO;
	using System.Text;
	using Type = System.Type;

	public abstract class AMFObjectInput : BinaryReader
	{
		protected static readonly Log log = LogManager.GetLogger(typeof(AMFObjectInput));

		protected ClassProxySvs proxySvs = BISvsManagerBase.GetClassProxySvs();

		protected double targetVersion = oracle.bi.ui.cs.fwk.common.FwkConstants.DEFAULT_VERSION;
		
		protected AMFObjectInput(Stream strm) : base(strm)
		{
		}

		public int Read(byte[] b)
		{
			return Read(b, 0, b.Length);
		}

		/// <summary>
		/// A call with no arguments, such as ReadDouble() in AMF3ObjectInput, binds here rather
		/// than to BinaryReader's little-endian method, because C# prefers applicable methods
		/// declared in the more derived class.
		/// </summary>
		public double ReadDouble(params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return default(double);
			}
			// ReadBytes returns fewer bytes at end of stream, so a short read shows up as an
			// IndexOutOfRangeException in the loop.
			byte[] bytes = ReadBytes(8);
			byte[] buf = new byte[8];
			int i = 7, j = 0;
            // The wire order is reversed into the order BitConverter reads on a little-endian
            // machine, so the first byte becomes the most significant.
            while (i >= 0)
			{
				buf[j] = bytes[i];
				i--;
				j++;
            }
			double double_value = System.BitConverter.ToDouble(buf, 0);
			return double_value;
		}

		public float ReadFloat(params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return default(float);
			}
			byte[] bytes = ReadBytes(4);
			byte[] buf = new byte[4];
			int i = 3, j = 0;
            while (i >= 0)
			{
				buf[j] = bytes[i];
				i--;
				j++;
			}
			float float_value = System.BitConverter.ToSingle(buf, 0);
			return float_value;
		}
		
		public void ReadFully(byte[] b)
		{
			ReadFully(b, 0, b.Length);
		}

		/// <summary>
		/// Loops because Read may return fewer bytes than requested; a return of 0 ends in
		/// EndOfStreamException, which reports the bytes still missing.
		/// </summary>
		public void ReadFully(byte[] b, int offset, int len)
		{
			int toRead = len;
			while (toRead > 0)
			{
				int read = base.Read(b, offset, toRead);
				if (read <= 0)
				{
					throw new EndOfStreamException(string.Format("End of stream reached with {0} bytes left to read", toRead));
				}
				toRead -= read;
				offset += read;
			}
		}

		public int ReadInt(params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return default(int);
			}
			byte[] bytes = ReadBytes(4);
			// Big-endian: bytes 00 00 01 02 give 258, and FF FF FF FF give -1, because the shift
			// of bytes[0] sets the sign bit.
			int int_value = (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | (bytes[3] << 0);
			return int_value;
		}

		public string ReadUTF(params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return string.Empty;
			}
			// A 2-byte unsigned length prefix, then ReadUTF(len), which binds to the int overload
			// because int matches exactly.
			int len = ReadUnsignedShort();
			return ReadUTF(len);
		}

		public string ReadUTF(int length, params double[] annotatedVersions)
		{
			if (length <= 0 || !VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return string.Empty;
			}
			// The throwOnInvalid flag makes malformed UTF-8 throw instead of being replaced; a
			// length of 0 returns empty without reading.
			UTF8Encoding utf8 = new UTF8Encoding(false, true);
			byte[] bytes = ReadBytes(length);
			return utf8.GetString(bytes, 0, bytes.Length);
		}

		public int ReadUnsignedByte()
		{
			// Returns 0 to 255, and throws EndOfStreamException at end of stream.
			return ReadByte();
		}

		public short ReadShort(params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return default(short);
			}
			byte[] bytes = ReadBytes(2);
			// Signed: bytes FF FE give -2, while ReadUnsignedShort gives 65534 for the same bytes.
			return (short)((bytes[0] << 8) | (bytes[1] << 0));
		}

		public int ReadUnsignedShort()
		{
			byte[] bytes = ReadBytes(2);
			return (int)(((bytes[0] & 0xFF) << 8) | ((bytes[1] & 0xFF) << 0));
		}

		protected byte[] ReadByteArray(int length)
		{
			byte[] b = new byte[length];
			ReadFully(b, 0, length);
			return b;
		}

		public bool ReadBoolean(params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return false;
			}
			// base. is required: an unqualified ReadBoolean() would bind to this same params
			// overload and recurse.
			return base.ReadBoolean();
		}

		public abstract void Clear();

		public abstract object ReadObject();
		public abstract object ReadObject(object newInstance); 
		public abstract object ReadGenericObject(Type genType);
		public abstract object ReadArrayObject(Type elemType);
		public abstract object ReadArrayObject(Type elemType, AMF3DataType dataType);
		public abstract object ReadElemTypedObject(Type[] typeArgs);
		
		/// <summary>
		/// When the gate closes, nothing is read and null is returned, so the stream position stays
		/// where it was.
		/// </summary>
		public object ReadObject(params double[] annotatedVersions)
		{
			if (VersionUtil.isSupportedByServer(targetVersion, annotatedVersions)) {
				return ReadObject();
			}
			return null;
		}

		public object ReadObject(object newInstance, params double[] annotatedVersions)
		{
			if (VersionUtil.isSupportedByServer(targetVersion, annotatedVersions)) {
				return ReadObject(newInstance);
			}
			return null;
		}

		public object ReadGenericObject(Type genType, params double[] annotatedVersions)
		{
			if (VersionUtil.isSupportedByServer(targetVersion, annotatedVersions)) {
				return ReadGenericObject(genType);
			}
			return null;
		}

		public object ReadArrayObject(Type elemType, params double[] annotatedVersions)
		{
			if (VersionUtil.isSupportedByServer(targetVersion, annotatedVersions)) {
				return ReadArrayObject(elemType);
			}
			return null;
		}

		public object ReadArrayObject(Type elemType, AMF3DataType dataType, params double[] annotatedVersions)
		{
			if (VersionUtil.isSupportedByServer(targetVersion, annotatedVersions)) {
				return ReadArrayObject(elemType, dataType);
			}
			return null;
		}

		public object ReadElemTypedObject(Type[] typeArgs, params double[] annotatedVersions)
		{
			if (VersionUtil.isSupportedByServer(targetVersion, annotatedVersions)) {
				return ReadElemTypedObject(typeArgs);
			}
			return null;
		}

		/// <summary>
		/// Gets or sets the AMF Object version </summary>
		public virtual double TargetVersion
		{
			get
			{
				return targetVersion;
			}
			set
			{
				// Set it before gated reads; each later call compares it against that call's
				// annotatedVersions.
				targetVersion = value;
			}
		}
	}

}
