/*
 * Extends the table view definition with headline settings: two label formats and a block of
 * display properties. All three fields are tagged with version 1.2 and are read and written with
 * the list {1.2}. They come ahead of the TableViewDefn state, in the order label one, label two,
 * properties. The static constructor maps the oracle.bi.nanserver class name to this class.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.model.tree;

namespace oracle.bi.ui.cs.svs.metadata.headline
{
	public class HeadlineViewDefn : TableViewDefn, IHeadlineView, ITableView, IView, IMetadataObjDefn, ITreeNode, IAsyncInvocResult, IExternalizable
	{
		/// <summary>
		/// Both labels share the HeadlineLabelFormat type, so only their position in the stream
		/// tells them apart.
		/// </summary>
		[ClientVersion(new double[] { 1.2 })]
		private HeadlineViewDefn__HeadlineLabelFormat headlineLabelOne;
		[ClientVersion(new double[] { 1.2 })]
		private HeadlineViewDefn__HeadlineLabelFormat headlineLabelTwo;
		[ClientVersion(new double[] { 1.2 })]
		private HeadlineViewDefn__HeadlineProperties headlineProperties;

		public HeadlineViewDefn__HeadlineLabelFormat HeadlineLabelOne
		{
			get
			{
				return this.headlineLabelOne;
			}
			set
			{
				headlineLabelOne = value;
			}
		}

		public HeadlineViewDefn__HeadlineLabelFormat HeadlineLabelTwo
		{
			get
			{
				return this.headlineLabelTwo;
			}
			set
			{
				headlineLabelTwo = value;
			}
		}

		public HeadlineViewDefn__HeadlineProperties HeadlineProperties
		{
			get
			{
				return this.headlineProperties;
			}
			set
			{
				headlineProperties = value;
			}
		}

		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
		{
			headlineLabelOne = (HeadlineViewDefn__HeadlineLabelFormat)(object)CSSerializer.ReadObject(input, new double[] { 1.2 });
			headlineLabelTwo = (HeadlineViewDefn__HeadlineLabelFormat)(object)CSSerializer.ReadObject(input, new double[] { 1.2 });
			headlineProperties = (HeadlineViewDefn__HeadlineProperties)(object)CSSerializer.ReadObject(input, new double[] { 1.2 });
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			// This class has no top-level version check, unlike the nested types. The {1.2} list
			// goes to CSSerializer with each value, and the base state is written in every case.
			CSSerializer.WriteObject(output, (object)headlineLabelOne, new double[] { 1.2 });
			CSSerializer.WriteObject(output, (object)headlineLabelTwo, new double[] { 1.2 });
			CSSerializer.WriteObject(output, (object)headlineProperties, new double[] { 1.2 });
			base.WriteExternal(output);
		}

		static HeadlineViewDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.headline.HeadlineViewDefn", "oracle.bi.ui.cs.svs.metadata.headline.HeadlineViewDefn");
		}

	}
}
