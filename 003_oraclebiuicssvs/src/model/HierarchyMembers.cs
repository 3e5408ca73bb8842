/*
 * Extends MembersBase with a list of per-level member sets. The list is serialized first and the
 * MembersBase content after it, and reads follow that same order.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model
{
	public class HierarchyMembers : MembersBase, IExternalizable
	{
		private List<HierarchyLevelMembers> hierLevelMembers;
		public List<HierarchyLevelMembers> HierLevelMembers
		{
			get
			{
				return hierLevelMembers;
			}
			set
			{
				this.hierLevelMembers = value;
			}
		}
		public override void ReadExternal(AMFObjectInput input)
		{
			// Passing the closed list type lets the result be cast to List<HierarchyLevelMembers>.
			hierLevelMembers = (List<HierarchyLevelMembers>)CSSerializer.ReadGenericObject(input, typeof(List<HierarchyLevelMembers>));
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, hierLevelMembers);
			base.WriteExternal(output);
		}
		static HierarchyMembers()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.HierarchyMembers", "oracle.bi.ui.cs.svs.model.HierarchyMembers");
			// The element type's alias is registered here too, so list entries resolve even before
			// HierarchyLevelMembers' own static constructor has run.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.HierarchyLevelMembers", "oracle.bi.ui.cs.svs.model.HierarchyLevelMembers");
		}
	}
}
