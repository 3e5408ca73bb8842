/*
 * Records drill state as a list of drill steps plus a list of hidden level names, on top of
 * AbstractXMLizable2. Both lists travel through CSSerializer, steps first and hidden levels
 * second, before the base data. The static constructor registers aliases for both DrillState and
 * DrillStep.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.model 
{
		/// <summary>
		/// DrillState
		/// </summary>
		public class DrillState : AbstractXMLizable2, IExternalizable
		{
				private List<DrillStep> drillStepList;
				[ClientVersion(1.2)]
				private List<String> hiddenLevelList;

				public List<DrillStep> DrillStepList {
						get {
								return drillStepList;
						}
						set {
								this.drillStepList = value;
						}
				}
				public List<String> HiddenLevelList {
						get {
								return hiddenLevelList;
						}
						set {
								this.hiddenLevelList = value;
						}
				}

				public override void ReadExternal(AMFObjectInput input) 
				{
						drillStepList = (List<DrillStep>)CSSerializer.ReadGenericObject(input, typeof(List<DrillStep>));
						// Unlike the step list, the hidden level list is read and written with 1.2
						// passed to CSSerializer, matching the ClientVersion(1.2) attribute on its
						// field.
						hiddenLevelList = (List<string>)CSSerializer.ReadGenericObject(input, typeof(List<string>), 1.2);
						base.ReadExternal(input);
				}
				public override void WriteExternal(AMFObjectOutput output) 
				{
						CSSerializer.WriteObject(output, drillStepList);
						CSSerializer.WriteObject(output, hiddenLevelList, 1.2);
						base.WriteExternal(output);
				}
				static DrillState()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.DrillState", "oracle.bi.ui.cs.svs.model.DrillState");
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.DrillStep", "oracle.bi.ui.cs.svs.model.DrillStep");

				}
		}
}
