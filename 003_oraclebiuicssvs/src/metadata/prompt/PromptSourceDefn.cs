/*
 * Describes where a prompt's choices come from: image areas and an image URL, an explicit list of
 * choices, range limits, a source formula and a nullable type. WriteExternal writes these seven
 * fields in alphabetical order of name and then the base state, and ReadExternal reads them back
 * in exactly that order; the two lists go through ReadGenericObject with their element types. Its
 * static constructor registers aliases for the element types of both lists as well as for itself.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class PromptSourceDefn : AbstractXMLizable, IExternalizable
	{
		public List<AreaDefn> Areas
		{
			get { return areas; }
			set
			{
				if (areas != value) {
					areas = value;
				}
			}
		}

		/// <summary>
		/// Stored as given; no URL format is checked.
		/// </summary>
		public string ImageURL
		{
			get { return imageURL; }
			set
			{
				if (imageURL != value) {
					imageURL = value;
				}
			}
		}

		public List<PromptChoiceDefn> PromptChoices
		{
			get { return promptChoices; }
			set
			{
				if (promptChoices != value) {
					promptChoices = value;
				}
			}
		}

		/// <summary>
		/// Both range limits are kept as strings; nothing here parses them or checks one against
		/// the other.
		/// </summary>
		public string RangeHighLimit
		{
			get { return rangeHighLimit; }
			set
			{
				if (rangeHighLimit != value) {
					rangeHighLimit = value;
				}
			}
		}

		public string RangeLowLimit
		{
			get { return rangeLowLimit; }
			set
			{
				if (rangeLowLimit != value) {
					rangeLowLimit = value;
				}
			}
		}

		public string SourceFormula
		{
			get { return sourceFormula; }
			set
			{
				if (sourceFormula != value) {
					sourceFormula = value;
				}
			}
		}

		public PromptSourceDefn__Type? Type
		{
			get { return type; }
			set
			{
				if (type != value) {
					type = value;
				}
			}
		}

		/// <summary>
		/// Lists are read with an explicit element type, and the strings and the nullable type
		/// through ReadObject; a new field must be added at the same position here and in
		/// WriteExternal.
		/// </summary>
		public override void ReadExternal( AMFObjectInput input )
		{
			areas = (List<AreaDefn>)CSSerializer.ReadGenericObject( input, typeof(List<AreaDefn>) );
			imageURL = (string)CSSerializer.ReadObject( input );
			promptChoices = (List<PromptChoiceDefn>)CSSerializer.ReadGenericObject( input, typeof(List<PromptChoiceDefn>) );
			rangeHighLimit = (string)CSSerializer.ReadObject( input );
			rangeLowLimit = (string)CSSerializer.ReadObject( input );
			sourceFormula = (string)CSSerializer.ReadObject( input );
			type = (PromptSourceDefn__Type?)CSSerializer.ReadObject( input );
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			CSSerializer.WriteObject( output, areas );
			CSSerializer.WriteObject( output, imageURL );
			CSSerializer.WriteObject( output, promptChoices );
			CSSerializer.WriteObject( output, rangeHighLimit );
			CSSerializer.WriteObject( output, rangeLowLimit );
			CSSerializer.WriteObject( output, sourceFormula );
			CSSerializer.WriteObject( output, type );
			base.WriteExternal( output );
		}

		/// <summary>
		/// AreaDefn and PromptChoiceDefn are registered here too, so their aliases exist once this
		/// type is first used, even if PromptChoiceDefn's own static constructor has not yet run.
		/// </summary>
		static PromptSourceDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptSourceDefn' based object with
			// type PromptSourceDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptSourceDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptSourceDefn" );

			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.AreaDefn' based object with
			// type AreaDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.AreaDefn", "oracle.bi.ui.cs.svs.metadata.prompt.AreaDefn" );

			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptChoiceDefn' based object with
			// type PromptChoiceDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptChoiceDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptChoiceDefn" );
		}

		private List<AreaDefn> areas;
		private string imageURL;
		private List<PromptChoiceDefn> promptChoices;
		private string rangeHighLimit;
		private string rangeLowLimit;
		private string sourceFormula;
		private PromptSourceDefn__Type? type;
	}
}
