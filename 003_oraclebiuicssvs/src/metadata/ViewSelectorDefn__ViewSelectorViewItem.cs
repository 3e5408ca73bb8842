/*
 * Describes one view in a view selector by its name, type and caption, and carries those three
 * values over AMF. ReadExternal consumes them in exactly the order WriteExternal emits them, then
 * hands the rest of the stream to the base class. The static constructor registers the server-side
 * class alias the serializer uses to resolve this type.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata 
{
		/// <summary>
		/// ViewSelectorDefn::ViewSelectorViewItem
		/// </summary>
		public class ViewSelectorDefn__ViewSelectorViewItem : AbstractXMLizable, IExternalizable 
		{
				private String name;
				private String type;
				private Caption viewCaption;

				public String Name {
						get {
								return name;
						}
						set {
								this.name = value;
						}
				}
				public String Type {
						get {
								return type;
						}
						set {
								this.type = value;
						}
				}
				public Caption ViewCaption {
						get {
								return viewCaption;
						}
						set {
								this.viewCaption = value;
						}
				}
				public override void ReadExternal(AMFObjectInput input) 
				{
						name = (String)CSSerializer.ReadObject(input);
						type = (String)CSSerializer.ReadObject(input);
						// The three reads must stay in the write order of name, type, then
						// caption; reordering them would put one field's value into another or
						// fail the cast.
						viewCaption = (Caption)CSSerializer.ReadObject(input);
						base.ReadExternal(input);
				}
				public override void WriteExternal(AMFObjectOutput output) 
				{
						CSSerializer.WriteObject(output, name);
						CSSerializer.WriteObject(output, type);
						CSSerializer.WriteObject(output, viewCaption);
						base.WriteExternal(output);
				}
				static ViewSelectorDefn__ViewSelectorViewItem()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ViewSelectorDefn$ViewSelectorViewItem", "oracle.bi.ui.cs.svs.metadata.ViewSelectorDefn__ViewSelectorViewItem");
				}
		}
}
