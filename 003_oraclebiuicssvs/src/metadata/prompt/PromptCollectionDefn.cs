/*
 * Describes a set of prompt steps together with go-option, layout, scope, subject area and view
 * version settings, and serializes them through AMF. WriteExternal writes the six fields in
 * alphabetical order of name and then the base state; ReadExternal must read the same sequence,
 * with the same version argument on layout, or every later field shifts. The enum-typed settings
 * are nullable, so an unset one stays null rather than taking a default member.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class PromptCollectionDefn : AbstractXMLizable, IExternalizable
	{
		public PromptCollectionDefn__GoOption? GoOption
		{
			get { return goOption; }
			set
			{
				if (goOption != value) {
					goOption = value;
				}
			}
		}

		public PromptCollectionDefn__Layout? Layout
		{
			get { return layout; }
			set
			{
				if (layout != value) {
					layout = value;
				}
			}
		}

		public List<PromptStepDefn> PromptSteps
		{
			get { return promptSteps; }
			set
			{
				if (promptSteps != value) {
					promptSteps = value;
				}
			}
		}

		public PromptCollectionDefn__Scope? Scope
		{
			get { return scope; }
			set
			{
				if (scope != value) {
					scope = value;
				}
			}
		}

		public string SubjectArea
		{
			get { return subjectArea; }
			set
			{
				if (subjectArea != value) {
					subjectArea = value;
				}
			}
		}

		public string ViewVersion
		{
			get { return viewVersion; }
			set
			{
				if (viewVersion != value) {
					viewVersion = value;
				}
			}
		}

		public override void ReadExternal( AMFObjectInput input )
		{
			goOption = (PromptCollectionDefn__GoOption?)CSSerializer.ReadObject( input );
			// Layout alone carries the 1.2 version argument, matching its ClientVersion attribute
			// and the matching call in WriteExternal; the other fields are read without one.
			layout = (PromptCollectionDefn__Layout?)CSSerializer.ReadObject( input, 1.2 );
			// The list comes back through ReadGenericObject with its element type given, while
			// WriteExternal writes it with plain WriteObject.
			promptSteps = (List<PromptStepDefn>)CSSerializer.ReadGenericObject( input, typeof(List<PromptStepDefn>) );
			scope = (PromptCollectionDefn__Scope?)CSSerializer.ReadObject( input );
			subjectArea = (string)CSSerializer.ReadObject( input );
			viewVersion = (string)CSSerializer.ReadObject( input );
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			CSSerializer.WriteObject( output, goOption );
			CSSerializer.WriteObject( output, layout, 1.2 );
			CSSerializer.WriteObject( output, promptSteps );
			CSSerializer.WriteObject( output, scope );
			CSSerializer.WriteObject( output, subjectArea );
			CSSerializer.WriteObject( output, viewVersion );
			base.WriteExternal( output );
		}

		/// <summary>
		/// Also registers the alias for PromptStepDefn, the element type of PromptSteps, which
		/// PromptStepDefn's own static constructor registers as well.
		/// </summary>
		static PromptCollectionDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptCollectionDefn' based object with
			// type PromptCollectionDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptCollectionDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptCollectionDefn" );

			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptStepDefn' based object with
			// type PromptStepDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptStepDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptStepDefn" );
		}

		private PromptCollectionDefn__GoOption? goOption;
		[ClientVersion( 1.2 )]
		private PromptCollectionDefn__Layout? layout;
		private List<PromptStepDefn> promptSteps;
		private PromptCollectionDefn__Scope? scope;
		private string subjectArea;
		private string viewVersion;
	}
}
