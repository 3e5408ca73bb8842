/*
 * Holds one drill step (its parent list, drill type, QDR and selection groups) and moves it across
 * an AMF stream. ReadExternal must consume values in exactly the order WriteExternal emits them,
 * with own fields first and base-class state last. If the two orders differ, every later value
 * lands in the wrong field. The static constructor maps the server-side class names for this type
 * and for its list element types to the client names.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;

namespace oracle.bi.ui.cs.svs.model
{
    public class DrillStep : oracle.bi.ui.cs.fwk.common.AbstractXMLizable2, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private System.Collections.Generic.List<DrillParent> drillParentList;
		private DrillStep__DrillType? drillType;
		private QDR qdr;
		private System.Collections.Generic.List<SelectionGroup> selectionGroupList;
		public System.Collections.Generic.List<DrillParent> DrillParentList {
			get { return drillParentList; }
			set { drillParentList = value; }
		}
		public DrillStep__DrillType? DrillType {
			get { return drillType; }
			set { drillType = value; }
		}
		public QDR Qdr {
			get { return qdr; }
			set { qdr = value; }
		}
		public System.Collections.Generic.List<SelectionGroup> SelectionGroupList {
			get { return selectionGroupList; }
			set { selectionGroupList = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			// The lists go through ReadGenericObject with the concrete List type, so the result
			// can be cast to that list. The nullable enum and the QDR use plain ReadObject and a
			// cast, so a null on the wire stays null.
			drillParentList = (System.Collections.Generic.List<DrillParent>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<DrillParent>));
			drillType = (DrillStep__DrillType?)CSSerializer.ReadObject(input);
			qdr = (QDR)CSSerializer.ReadObject(input);
			selectionGroupList = (System.Collections.Generic.List<SelectionGroup>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<SelectionGroup>));
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			CSSerializer.WriteObject(output, drillParentList);
			CSSerializer.WriteObject(output, drillType);
			CSSerializer.WriteObject(output, qdr);
			CSSerializer.WriteObject(output, selectionGroupList);
			base.WriteExternal(output);
		}
		static DrillStep() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.DrillStep", "oracle.bi.ui.cs.svs.model.DrillStep");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.DrillParent", "oracle.bi.ui.cs.svs.model.DrillParent");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SelectionGroup", "oracle.bi.ui.cs.svs.metadata.SelectionGroup");
		}

    }
}
