/*
 * Describes one step of a prompt collection: its prompts, title, instruction, width and
 * display-format settings, and four behaviour flags. WriteExternal emits the nine fields in
 * alphabetical order of name, writing the bools raw with WriteBoolean and everything else through
 * CSSerializer, then hands off to the base class; ReadExternal must consume them in the identical
 * order with the matching primitive or object call. The static constructor registers aliases for
 * this type and for PromptDefn, the element type of Prompts.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class PromptStepDefn : AbstractXMLizable, IExternalizable
	{
		public bool AutoApplyPrompt
		{
			get { return autoApplyPrompt; }
			set
			{
				if (autoApplyPrompt != value) {
					autoApplyPrompt = value;
				}
			}
		}

		public CustomWidthDefn CustomWidth
		{
			get { return customWidth; }
			set
			{
				if (customWidth != value) {
					customWidth = value;
				}
			}
		}

		public DisplayFormat DisplayFormat
		{
			get { return displayFormat; }
			set
			{
				if (displayFormat != value) {
					displayFormat = value;
				}
			}
		}

		public Caption Instruction
		{
			get { return instruction; }
			set
			{
				if (instruction != value) {
					instruction = value;
				}
			}
		}

		/// <summary>
		/// Declared with the base prompt type, so the list can hold subclasses such as
		/// ImageMapPromptDefn.
		/// </summary>
		public List<PromptDefn> Prompts
		{
			get { return prompts; }
			set
			{
				if (prompts != value) {
					prompts = value;
				}
			}
		}

		/// <summary>
		/// A plain flag; nothing in this class applies the width to the prompts.
		/// </summary>
		public bool SetWidthToAllPrompts
		{
			get { return setWidthToAllPrompts; }
			set
			{
				if (setWidthToAllPrompts != value) {
					setWidthToAllPrompts = value;
				}
			}
		}

		public bool ShowResetButton
		{
			get { return showResetButton; }
			set
			{
				if (showResetButton != value) {
					showResetButton = value;
				}
			}
		}

		public Caption Title
		{
			get { return title; }
			set
			{
				if (title != value) {
					title = value;
				}
			}
		}

		public bool WrapLabelText
		{
			get { return wrapLabelText; }
			set
			{
				if (wrapLabelText != value) {
					wrapLabelText = value;
				}
			}
		}

		public override void ReadExternal( AMFObjectInput input )
		{
			// Raw booleans and serialized objects are interleaved, so each read must use the same
			// kind of call as its write; reading a bool where an object was written, or the
			// reverse, misaligns every later field.
			autoApplyPrompt = input.ReadBoolean();
			customWidth = (CustomWidthDefn)CSSerializer.ReadObject( input );
			displayFormat = (DisplayFormat)CSSerializer.ReadObject( input );
			instruction = (Caption)CSSerializer.ReadObject( input );
			// The element type is passed so the result can be cast to List<PromptDefn>.
			prompts = (List<PromptDefn>)CSSerializer.ReadGenericObject( input, typeof(List<PromptDefn>) );
			setWidthToAllPrompts = input.ReadBoolean();
			showResetButton = input.ReadBoolean();
			title = (Caption)CSSerializer.ReadObject( input );
			wrapLabelText = input.ReadBoolean();
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			output.WriteBoolean( autoApplyPrompt );
			CSSerializer.WriteObject( output, customWidth );
			CSSerializer.WriteObject( output, displayFormat );
			CSSerializer.WriteObject( output, instruction );
			CSSerializer.WriteObject( output, prompts );
			output.WriteBoolean( setWidthToAllPrompts );
			output.WriteBoolean( showResetButton );
			CSSerializer.WriteObject( output, title );
			output.WriteBoolean( wrapLabelText );
			base.WriteExternal( output );
		}

		static PromptStepDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptStepDefn' based object with
			// type PromptStepDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptStepDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptStepDefn" );

			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptDefn' based object with
			// type PromptDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptDefn" );
		}

		/// <summary>
		/// Defaults to false until set or read, like the other three flags.
		/// </summary>
		private bool autoApplyPrompt;
		private CustomWidthDefn customWidth;
		private DisplayFormat displayFormat;
		private Caption instruction;
		private List<PromptDefn> prompts;
		private bool setWidthToAllPrompts;
		private bool showResetButton;
		private Caption title;
		private bool wrapLabelText;
	}
}
