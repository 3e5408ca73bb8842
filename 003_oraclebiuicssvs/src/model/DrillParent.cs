/*
 * Identifies a parent in a drill path by column ID, level ID and a members object. It serializes
 * all three through CSSerializer with no version check, in the same order on both sides, followed
 * by the base class's data.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.model 
{
		public class DrillParent : AbstractXMLizable, IExternalizable 
		{
				private String columnID;
				private String levelID;
				private MembersBase members;
				public String ColumnID {
						get {
								return columnID;
						}
						set {
								this.columnID = value;
						}
				}
				public String LevelID {
						get {
								return levelID;
						}
						set {
								this.levelID = value;
						}
				}
				public MembersBase Members {
						get {
								return members;
						}
						set {
								this.members = value;
						}
				}

				public override void ReadExternal(AMFObjectInput input) 
				{
						columnID = (String)CSSerializer.ReadObject(input);
						levelID = (String)CSSerializer.ReadObject(input);
						// members is typed as MembersBase, so whatever subclass of MembersBase the
						// serializer produces is accepted by this cast.
						members = (MembersBase)CSSerializer.ReadObject(input);
						base.ReadExternal(input);
				}
				public override void WriteExternal(AMFObjectOutput output) 
				{
						CSSerializer.WriteObject(output, columnID);
						CSSerializer.WriteObject(output, levelID);
						CSSerializer.WriteObject(output, members);
						base.WriteExternal(output);
				}
				static DrillParent()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.DrillParent", "oracle.bi.ui.cs.svs.model.DrillParent");
				}
		}
}
