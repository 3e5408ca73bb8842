/*
 * Describes a prompt variable by nullable location and variable type plus a formula and a value
 * string, and serializes these four fields in alphabetical order of name before the base state;
 * ReadExternal reads them in the same order.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.prompt
{
	public class PromptVariableDefn : AbstractXMLizable, IExternalizable
	{
		/// <summary>
		/// Null until set or read, since the type is nullable.
		/// </summary>
		public PromptVariableDefn__LocationType? Location
		{
			get { return location; }
			set
			{
				if (location != value) {
					location = value;
				}
			}
		}

		public PromptVariableDefn__VariableType? Type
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
		/// Formula and value are independent strings; neither setter checks the other for emptiness
		/// or consistency.
		/// </summary>
		public string VariableFormula
		{
			get { return variableFormula; }
			set
			{
				if (variableFormula != value) {
					variableFormula = value;
				}
			}
		}

		public string VariableValue
		{
			get { return variableValue; }
			set
			{
				if (variableValue != value) {
					variableValue = value;
				}
			}
		}

		/// <summary>
		/// Each nullable cast accepts a null from the serializer; a non-null value must be of the
		/// exact enum type or the unboxing cast throws InvalidCastException.
		/// </summary>
		public override void ReadExternal( AMFObjectInput input )
		{
			location = (PromptVariableDefn__LocationType?)CSSerializer.ReadObject( input );
			type = (PromptVariableDefn__VariableType?)CSSerializer.ReadObject( input );
			variableFormula = (string)CSSerializer.ReadObject( input );
			variableValue = (string)CSSerializer.ReadObject( input );
			base.ReadExternal( input );
		}
		public override void WriteExternal( AMFObjectOutput output )
		{
			CSSerializer.WriteObject( output, location );
			CSSerializer.WriteObject( output, type );
			CSSerializer.WriteObject( output, variableFormula );
			CSSerializer.WriteObject( output, variableValue );
			base.WriteExternal( output );
		}

		static PromptVariableDefn()
		{
			// The class alias is used to substitute 'oracle.bi.ui.cs.svs.metadata.prompt.PromptVariableDefn' based object with
			// type PromptVariableDefn in AMF serialized content.
			CSClassRegister.RegisterClassAlias( "oracle.bi.nanserver.svs.metadata.prompt.PromptVariableDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptVariableDefn" );
		}

		private PromptVariableDefn__LocationType? location;
		private PromptVariableDefn__VariableType? type;
		private string variableFormula;
		private string variableValue;
	}
}
