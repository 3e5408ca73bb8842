/*
 * Root of the expression types. Subclasses such as SQLExpression and ValueExpression write their
 * own fields and then call these methods. These three values therefore follow the subclass data
 * and precede the AbstractXMLizable state.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.model.expression
{
    public class Expression : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable
    {
		private bool appliedFromIntermediatePromptSteps;
		private string id;
		private string promptPrimarySubjectArea;

		public bool AppliedFromIntermediatePromptSteps {
			get { return appliedFromIntermediatePromptSteps; }
			set { appliedFromIntermediatePromptSteps = value; }
		}
		public string Id {
			get { return id; }
			set { id = value; }
		}
		public string PromptPrimarySubjectArea {
			get { return promptPrimarySubjectArea; }
			set { promptPrimarySubjectArea = value; }
		}
		public override void ReadExternal(AMFObjectInput input) {
			// The flag is read and written as a raw AMF boolean rather than through CSSerializer,
			// so it cannot be null. It must be read with ReadBoolean to stay aligned with
			// WriteBoolean below.
			appliedFromIntermediatePromptSteps = input.ReadBoolean();
			id = (string)CSSerializer.ReadObject(input);
			promptPrimarySubjectArea = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output) {
			output.WriteBoolean(appliedFromIntermediatePromptSteps);
			CSSerializer.WriteObject(output, id);
			CSSerializer.WriteObject(output, promptPrimarySubjectArea);
			base.WriteExternal(output);
		}
		static Expression() {
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.expression.Expression", "oracle.bi.ui.cs.svs.model.expression.Expression");
		}

    }
}
