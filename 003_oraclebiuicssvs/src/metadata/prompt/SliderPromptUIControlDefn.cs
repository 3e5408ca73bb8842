/*
 * Describes the slider form of a column filter prompt (size, increment, label placement, tick and
 * label counts, orientation) and streams it over AMF. The six fields are read and written in one
 * fixed order, followed by the ColumnFilterPromptUIControlDefn base fields, so a new field must
 * take the same slot in both methods. The increment and both label counts are held as strings, so
 * no numeric parsing or range check happens here.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.sql;

namespace oracle.bi.ui.cs.svs.metadata.prompt {
	public class SliderPromptUIControlDefn : ColumnFilterPromptUIControlDefn, IExternalizable { 
	private SliderPromptUIControlDefn__ControlSize? controlSize; 
	private string increamentSize; 
	private SliderPromptUIControlDefn__LabelLocation? labelLocation; 
	private string numTicksBetweenLabels; 
	private string numValueLabels; 
	private SliderPromptUIControlDefn__Orientation? orientation; 
	public SliderPromptUIControlDefn__ControlSize? ControlSize
	{ 
		get { return controlSize; }
		set { controlSize = value; }
	}
	public string IncreamentSize
	{ 
		get { return increamentSize; }
		set { increamentSize = value; }
	}
	public SliderPromptUIControlDefn__LabelLocation? LabelLocation
	{ 
		get { return labelLocation; }
		set { labelLocation = value; }
	}
	public string NumTicksBetweenLabels
	{ 
		get { return numTicksBetweenLabels; }
		set { numTicksBetweenLabels = value; }
	}
	public string NumValueLabels
	{ 
		get { return numValueLabels; }
		set { numValueLabels = value; }
	}
	public SliderPromptUIControlDefn__Orientation? Orientation
	{ 
		get { return orientation; }
		set { orientation = value; }
	}
	/// <summary>
	/// Maps the nanserver-package name of this class to its current name in CSClassRegister the
	/// first time the type is used.
	/// </summary>
	static SliderPromptUIControlDefn (){
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.SliderPromptUIControlDefn",
			"oracle.bi.ui.cs.svs.metadata.prompt.SliderPromptUIControlDefn");
	}

	/// <summary>
	/// Reads fields in the order WriteExternal writes them; the enum fields are nullable types, so
	/// a null taken from the stream casts to null instead of failing.
	/// </summary>
	public override void ReadExternal(AMFObjectInput input)
	{
		controlSize = (SliderPromptUIControlDefn__ControlSize?) CSSerializer.ReadObject(input);
		increamentSize = (string) CSSerializer.ReadObject(input);
		labelLocation = (SliderPromptUIControlDefn__LabelLocation?) CSSerializer.ReadObject(input);
		numTicksBetweenLabels = (string) CSSerializer.ReadObject(input);
		numValueLabels = (string) CSSerializer.ReadObject(input);
		orientation = (SliderPromptUIControlDefn__Orientation?) CSSerializer.ReadObject(input);
		// Subclass fields come before base fields in the stream, so this call must stay last to
		// match WriteExternal.
		base.ReadExternal(input);
	}
	public override void WriteExternal(AMFObjectOutput output)
	{
		CSSerializer.WriteObject(output, controlSize);
		CSSerializer.WriteObject(output, increamentSize);
		CSSerializer.WriteObject(output, labelLocation);
		CSSerializer.WriteObject(output, numTicksBetweenLabels);
		CSSerializer.WriteObject(output, numValueLabels);
		CSSerializer.WriteObject(output, orientation);
		base.WriteExternal(output);
	}

} // class SliderPromptUIControlDefn
} // namespace
