/*
 * Extends the base view definition with one static text definition. WriteExternal writes it
 * through CSSerializer with an empty version list and then the ViewDefn state. ReadExternal reads
 * it back first, in the same order, and neither side checks the version. The static constructor
 * maps the oracle.bi.nanserver class name to this class.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.text;
using oracle.bi.ui.cs.svs.model.tree;

namespace oracle.bi.ui.cs.svs.metadata.html
{
	public class HTMLViewDefn : ViewDefn, IHTMLView, IView, IMetadataObjDefn, ITreeNode, IAsyncInvocResult, IExternalizable
	{
		private StaticTextDefn staticText;

		public StaticTextDefn StaticText
		{
			get
			{
				return this.staticText;
			}
			set
			{
				staticText = value;
			}
		}

		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
		{
			staticText = (StaticTextDefn)(object)CSSerializer.ReadObject(input, new double[0]);
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput = output;
			StaticTextDefn value = staticText;
			double[] versions = new double[0];
			CSSerializer.WriteObject(objectOutput, (object)value, versions);
			base.WriteExternal(output);
		}

		static HTMLViewDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.html.HTMLViewDefn", "oracle.bi.ui.cs.svs.metadata.html.HTMLViewDefn");
		}

	}
}
