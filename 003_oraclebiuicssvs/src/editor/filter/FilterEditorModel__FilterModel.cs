/*
 * Holds the state of a filter being edited: a completion flag, a saved-filter flag, the saved
 * filter's name and path, the chosen column, one nullable operator per expression kind, and the
 * selected and valid value lists. It has no base class, so ReadExternal and WriteExternal alone
 * define its AMF form. The static constructor maps the remote nested-class name to this type.
 */
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.editor;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.editor.filter
{
    public class FilterEditorModel__FilterModel : IExternalizable
    {

	private bool complete;

	private bool isSavedFilter;

	private string savedFilterName;

	private string savedFilterPath;

	private IColumn selectedColumn;

	/// <summary>
	/// There are four nullable operator fields, one per expression kind. Each can be empty
	/// independently of the others, and nothing here requires exactly one to be set.
	/// </summary>
	private ComparisonExpression__Operator? selectedCompOperator;

	private ListExpression__Operator? selectedListOperator;

	private RankExpression__Operator? selectedRankOperator;

	private SpecialExpression__Operator? selectedSpecialOperator;

	private List<object> selectedValues;

	private List<object> validValues;

	public bool Complete
	{
		get
		{
			return complete;
		}
		set
		{
			complete = value;
		}
	}

	public bool IsSavedFilter
	{
		get
		{
			return isSavedFilter;
		}
		set
		{
			isSavedFilter = value;
		}
	}

	public string SavedFilterName
	{
		get
		{
			return savedFilterName;
		}
		set
		{
			savedFilterName = value;
		}
	}

	public string SavedFilterPath
	{
		get
		{
			return savedFilterPath;
		}
		set
		{
			savedFilterPath = value;
		}
	}

	public IColumn SelectedColumn
	{
		get
		{
			return selectedColumn;
		}
		set
		{
			selectedColumn = value;
		}
	}

	public ComparisonExpression__Operator? SelectedCompOperator
	{
		get
		{
			return selectedCompOperator;
		}
		set
		{
			selectedCompOperator = value;
		}
	}

	public ListExpression__Operator? SelectedListOperator
	{
		get
		{
			return selectedListOperator;
		}
		set
		{
			selectedListOperator = value;
		}
	}

	public RankExpression__Operator? SelectedRankOperator
	{
		get
		{
			return selectedRankOperator;
		}
		set
		{
			selectedRankOperator = value;
		}
	}

	public SpecialExpression__Operator? SelectedSpecialOperator
	{
		get
		{
			return selectedSpecialOperator;
		}
		set
		{
			selectedSpecialOperator = value;
		}
	}

	public List<object> SelectedValues
	{
		get
		{
			return selectedValues;
		}
		set
		{
			selectedValues = value;
		}
	}

	public List<object> ValidValues
	{
		get
		{
			return validValues;
		}
		set
		{
			validValues = value;
		}
	}

	static FilterEditorModel__FilterModel()
	{
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.editor.filter.FilterEditorModel$FilterModel", "oracle.bi.ui.cs.svs.editor.filter.FilterEditorModel__FilterModel");
	}


	public
	FilterEditorModel__FilterModel()
	{
	}

	// (de)serialization

	public virtual void ReadExternal(AMFObjectInput input)
	{
		// The two flags are read as raw booleans, so they cannot be null. Every later field goes
		// through CSSerializer and may come back null.
		this.complete = input.ReadBoolean();
		this.isSavedFilter = input.ReadBoolean();
		this.savedFilterName = (string) CSSerializer.ReadObject(input);
		this.savedFilterPath = (string) CSSerializer.ReadObject(input);
		this.selectedColumn = (IColumn) CSSerializer.ReadObject(input);
		// Each operator is cast from the read object to its nullable enum. A null read yields an
		// empty operator, and an object of an incompatible type throws at the cast.
		this.selectedCompOperator = (ComparisonExpression__Operator?) CSSerializer.ReadObject(input);
		this.selectedListOperator = (ListExpression__Operator?) CSSerializer.ReadObject(input);
		this.selectedRankOperator = (RankExpression__Operator?) CSSerializer.ReadObject(input);
		this.selectedSpecialOperator = (SpecialExpression__Operator?) CSSerializer.ReadObject(input);
		// The lists are read with their generic type so CSSerializer can build a List<object>. The
		// order, selected values then valid values, must match WriteExternal.
		this.selectedValues = (List<object>) CSSerializer.ReadGenericObject(input, typeof(List<object>));
		this.validValues = (List<object>) CSSerializer.ReadGenericObject(input, typeof(List<object>));

	}

	public virtual void WriteExternal(AMFObjectOutput output)
	{
		// The field order here is the wire contract: eleven values, the two flags first, then the
		// two strings, the column, four operators and two lists, exactly as ReadExternal reads
		// them.
		output.WriteBoolean(this.complete);
		output.WriteBoolean(this.isSavedFilter);
		CSSerializer.WriteObject(output, this.savedFilterName);
		CSSerializer.WriteObject(output, this.savedFilterPath);
		CSSerializer.WriteObject(output, this.selectedColumn);
		CSSerializer.WriteObject(output, this.selectedCompOperator);
		CSSerializer.WriteObject(output, this.selectedListOperator);
		CSSerializer.WriteObject(output, this.selectedRankOperator);
		CSSerializer.WriteObject(output, this.selectedSpecialOperator);
		CSSerializer.WriteObject(output, this.selectedValues);
		CSSerializer.WriteObject(output, this.validValues);

	}

    }
}
