/*
 * Adds a nullable label position to a caption display format and carries it over AMF. This field
 * is written and read before the base class's fields, so both sides of the stream stay aligned.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata 
{
		/// <summary>
		/// ViewSelectorDefn::ViewSelectorCaption
		/// </summary>
		public class ViewSelectorDefn__ViewSelectorCaption : CaptionDisplayFormat, IExternalizable 
		{
				private ViewDefn__LabelPosition? position;

				public ViewDefn__LabelPosition? Position {
						get {
								return position;
						}
						set {
								this.position = value;
						}
				}
				public override void ReadExternal(AMFObjectInput input) 
				{
						position = (ViewDefn__LabelPosition?)CSSerializer.ReadObject(input);
						base.ReadExternal(input);
				}
				public override void WriteExternal(AMFObjectOutput output) 
				{
						CSSerializer.WriteObject(output, position);
						base.WriteExternal(output);
				}
				static ViewSelectorDefn__ViewSelectorCaption()
				{
						// Maps the server's nested-class name, which uses $, to this C# type name,
						// which uses a double underscore.
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewSelectorDefn$ViewSelectorCaption", "oracle.bi.ui.cs.svs.metadata.ViewSelectorDefn__ViewSelectorCaption");
				}
		}
}
