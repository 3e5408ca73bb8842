/*
 * Pairs a hierarchy level with its members and serializes both over AMF ahead of the
 * AbstractXMLizable base content. ReadExternal reads hierarchyLevel, then members, then the base,
 * which is the same order WriteExternal writes them.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model
{
	public class HierarchyLevelMembers : AbstractXMLizable, IExternalizable
	{
		private HierarchyLevel hierarchyLevel;
		private Members members;
		public HierarchyLevel HierarchyLevel
		{
			get
			{
				return hierarchyLevel;
			}
			set
			{
				this.hierarchyLevel = value;
			}
		}
		public Members Members
		{
			get
			{
				return members;
			}
			set
			{
				this.members = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			hierarchyLevel = (HierarchyLevel)CSSerializer.ReadObject(input);
			members = (Members)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, hierarchyLevel);
			CSSerializer.WriteObject(output, members);
			base.WriteExternal(output);
		}
		static HierarchyLevelMembers()
		{
			// Registers the alias so that a stream naming the other-side class resolves to this
			// type.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.HierarchyLevelMembers", "oracle.bi.ui.cs.svs.model.HierarchyLevelMembers");
		}
	}
}
