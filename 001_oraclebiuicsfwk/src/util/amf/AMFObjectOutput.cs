/*
 * AMFObjectOutput is an abstract BinaryWriter that mirrors AMFObjectInput. It writes primitives
 * big-endian by reversing BitConverter's bytes. WriteUTF writes a 2-byte length followed by the
 * UTF-8 bytes. Each write takes annotatedVersions and writes nothing when the target version is
 * not supported, which matches the reads that return defaults. Subclasses supply WriteObject and
 * Clear.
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

	public abstract class AMFObjectOutput : BinaryWriter
	{
		protected static readonly Log log = LogManager.GetLogger(typeof(AMFObjectOutput));

		protected ClassProxySvs proxySvs = BISvsManagerBase.GetClassProxySvs();

		protected double targetVersion = oracle.bi.ui.cs.fwk.common.FwkConstants.DEFAULT_VERSION;

		protected AMFObjectOutput(Stream strm) : base(strm)
		{
		}

		/// <summary>
		/// BinaryWriter's protected parameterless constructor targets Stream.Null, so nothing
		/// written through this instance goes anywhere.
		/// </summary>
		protected AMFObjectOutput()
		{
		}
		

		public void WriteBoolean(bool v, params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return;
			}
			// BinaryWriter.Write(bool) writes a single byte, 1 or 0.
			Write(v);
		}

		public void WriteByte(int v, params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return;
			}
			// Only the low 8 bits are written, e.g. 300 becomes 44.
			BaseStream.WriteByte((byte)v);
		}

		public void WriteDouble(double v, params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return;
			}
			byte[] dblBytes = System.BitConverter.GetBytes(v);
			WriteBytesRev(dblBytes);
		}

		/// <summary>
		/// Reverses BitConverter's output; on a little-endian machine WriteInt(258) gives 02 01 00
		/// 00, which is written as 00 00 01 02. A null array writes nothing.
		/// </summary>
		private void WriteBytesRev(byte[] bytes)
		{
			if (bytes == null)
			{
				return;
			}
			for (int i = bytes.Length - 1; i >= 0; i--)
			{
				BaseStream.WriteByte(bytes[i]);
			}
		}

		public void WriteFloat(float v, params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return;
			}
			byte[] flotBytes = System.BitConverter.GetBytes(v);
			WriteBytesRev(flotBytes);
		}

		public void WriteInt(int v, params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return;
			}
			byte[] intBytes = System.BitConverter.GetBytes(v);
			WriteBytesRev(intBytes);
		}

		public void WriteLong(long v, params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return;
			}
			byte[] lgBytes = System.BitConverter.GetBytes(v);
			WriteBytesRev(lgBytes);
		}

		public void WriteShort(int v, params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return;
			}
			// The cast keeps the low 16 bits, so -2 is written as FF FE.
			byte[] shrtBytes = System.BitConverter.GetBytes((ushort)v);
			WriteBytesRev(shrtBytes);
		}

		public void WriteUTF(string s, params double[] annotatedVersions)
		{
			if (!VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				return;
			}
                       
			UTF8Encoding utf8 = new UTF8Encoding();
			// The prefix counts bytes, not chars, e.g. "é" gives 2, and only the low 16 bits of
			// the count are written; a null string throws from GetByteCount.
			int byteCount = utf8.GetByteCount(s); //get the byte count for  the string
			byte[] encodedStr = utf8.GetBytes(s);
			WriteShort(byteCount);
			if (encodedStr.Length > 0)
			{
				Write(encodedStr);
			}
		}

		public abstract void Clear();

		public abstract void WriteObject(object obj);

		/// <summary>
		/// The same gate as the primitive writes: when it is closed, nothing is written.
		/// </summary>
		public void WriteObject(object obj, params double[] annotatedVersions)
		{
			if (VersionUtil.isSupportedByServer(targetVersion, annotatedVersions))
			{
				WriteObject(obj);
			}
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
				// Every later gated write compares against this value.
				targetVersion = value;
			}
		}
		
	}

}
