/*
 * Describes one level of a hierarchy: its display format, its owning hierarchy, its id and its
 * name, plus whatever AbstractXMLizable serializes. On the AMF stream the four own fields come
 * first in a fixed order and the base class content follows, so reads and writes must keep the
 * same sequence.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;
namespace oracle.bi.ui.cs.svs.model
{
	public class HierarchyLevel : AbstractXMLizable, IExternalizable
	{
		private DisplayFormat displayFormat;
		/// <summary>
		/// Back-reference to the owning hierarchy. It is written with the level, while Hierarchy in
		/// turn writes its own list of levels.
		/// </summary>
		private Hierarchy hierarchy;
		private string levelId;
		private string levelName;
		public DisplayFormat DisplayFormat
		{
			get
			{
				return displayFormat;
			}
			set
			{
				this.displayFormat = value;
			}
		}
		public Hierarchy Hierarchy
		{
			get
			{
				return hierarchy;
			}
			set
			{
				this.hierarchy = value;
			}
		}
		public string LevelId
		{
			get
			{
				return levelId;
			}
			set
			{
				this.levelId = value;
			}
		}
		public string LevelName
		{
			get
			{
				return levelName;
			}
			set
			{
				this.levelName = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			displayFormat = (DisplayFormat)CSSerializer.ReadObject(input);
			hierarchy = (Hierarchy)CSSerializer.ReadObject(input);
			levelId = (string)CSSerializer.ReadObject(input);
			levelName = (string)CSSerializer.ReadObject(input);
			// Base content is read last to match WriteExternal, which writes it after the four
			// fields.
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, displayFormat);
			CSSerializer.WriteObject(output, hierarchy);
			CSSerializer.WriteObject(output, levelId);
			CSSerializer.WriteObject(output, levelName);
			base.WriteExternal(output);
		}
		static HierarchyLevel()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.HierarchyLevel", "oracle.bi.ui.cs.svs.model.HierarchyLevel");
		}
	}
}
