/*
 * Carries a hierarchy's dimension id, its own id and its list of levels, and moves them through
 * AMF with CSSerializer. There is no base class content, and ReadExternal must read the three
 * fields in exactly the order WriteExternal writes them: dimensionId, id, levels.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model
{
	public class Hierarchy : IExternalizable
	{
		private string dimensionId;
		private string id;
		private List<HierarchyLevel> levels;
		public string DimensionId
		{
			get
			{
				return dimensionId;
			}
			set
			{
				this.dimensionId = value;
			}
		}
		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				this.id = value;
			}
		}
		public List<HierarchyLevel> Levels
		{
			get
			{
				return levels;
			}
			set
			{
				this.levels = value;
			}
		}
		public virtual void ReadExternal(AMFObjectInput input)
		{
			dimensionId = (string)CSSerializer.ReadObject(input);
			id = (string)CSSerializer.ReadObject(input);
			// The closed list type is passed so the serializer can return an object that the cast
			// to List<HierarchyLevel> accepts.
			levels = (List<HierarchyLevel>)CSSerializer.ReadGenericObject(input, typeof(List<HierarchyLevel>));
		}
		public virtual void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, dimensionId);
			CSSerializer.WriteObject(output, id);
			CSSerializer.WriteObject(output, levels);
		}
		static Hierarchy()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.Hierarchy", "oracle.bi.ui.cs.svs.model.Hierarchy");
			// HierarchyLevel's alias is registered here too, so it exists when the levels are read
			// even if that class's own static constructor has not yet run.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.HierarchyLevel", "oracle.bi.ui.cs.svs.model.HierarchyLevel");
		}
	}
}
