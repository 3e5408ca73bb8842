/*
 * Declares data-contract types for serializing grid queries, exported data slices, user
 * number-format preferences and prediction explanations. GridDefinition nests a Pov and arrays of
 * Rows and Columns. Each of those holds a dimensions array and a jagged members array.
 * ExportedDataSlice nests DataRows, and ExplainPredicitonResult nests an ExplainabilityDetailsMap.
 * Only members marked DataMember take part in data-contract serialization, and a member's own name
 * is its key unless Name overrides it.
 */
namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
	
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[DataContract]
	public class GridDefinition

	{

		/// <summary>
		/// The suppress flags are plain bools, so a flag that is never set stays false.
		/// </summary>
		[DataMember]
		public bool suppressInvalidScenarioTps;

		[DataMember]
		public bool suppressInvalidColumns;

		[DataMember]
		public Pov pov;

		[DataMember]
		public bool suppressMissingColumns;

		[DataMember]
		public bool suppressMissingRows;

		[DataMember]
		public bool suppressMissingRowsNative;

		[DataMember]
		public bool suppressMissingBlocks;

		[DataMember]
		public bool suppressMissingSuppressesZero;

		[DataMember]
		public bool suppressInvalidRows;

		/// <summary>
		/// rows and columns are arrays of separate objects, so any number of Rows or Columns
		/// entries can be sent, and either array is null if never assigned.
		/// </summary>
		[DataMember]
		public Rows[] rows;

		[DataMember]
		public Columns[] columns;
	}


	[DataContract]
	public class Pov
	{
		[DataMember]
		public	string[] dimensions;

		/// <summary>
		/// members is jagged, so each inner array can have its own length, and nothing in this type
		/// ties its size to dimensions.
		/// </summary>
		[DataMember]
		public string[][] members;
	}


	[DataContract]
	public class Rows
	{
		[DataMember]
		public	string[] dimensions;

		[DataMember]
		public string[][] members;
	}

	[DataContract]
	public class Columns
	{
		[DataMember]
		public	string[] dimensions;

		[DataMember]
		public string[][] members;
	}

	[DataContract]
	public class ParametersToLog
	{
		/// <summary>
		/// The Name contains spaces, so the serialized key differs from the field name; renaming
		/// the field keeps the key, while editing Name changes it.
		/// </summary>
		[DataMember(Name = "Exporting Planning Data")]
		public string Exporting_Planning_Data;
	}


	[DataContract]
	public class UserPrefVals
	{
		/// <summary>
		/// Each Name is the hyphenated upper-case key, and the fields use underscores because
		/// hyphens are not legal in C# identifiers. Every value is a string, so precisions and
		/// separators are not parsed here.
		/// </summary>
		[DataMember(Name = "MAX-PERCENT-PRECISION")]
		public string MAX_PERCENT_PRECISION;

		[DataMember(Name = "THOUSANDS-SEPARATOR")]
		public string THOUSANDS_SEPARATOR;

		[DataMember(Name = "MAX-CURRENCY-PRECISION")]
		public string MAX_CURRENCY_PRECISION;

		[DataMember(Name = "NEGATIVE-SIGN")]
		public string NEGATIVE_SIGN;

		[DataMember(Name = "DECIMAL-SEPARATOR")]
		public string DECIMAL_SEPARATOR;

		[DataMember(Name = "MIN-CURRENCY-PRECISION")]
		public string MIN_CURRENCY_PRECISION;

		[DataMember(Name = "MIN-PERCENT-PRECISION")]
		public string MIN_PERCENT_PRECISION;

		[DataMember(Name = "NEGATIVE-COLOR")]
		public string NEGATIVE_COLOR;
  }

	[DataContract]
	public class ExportedDataSlice
	{
		[DataMember]
		public string[] pov;

		/// <summary>
		/// columns is a jagged string array, while each rows entry pairs a headers array with a
		/// data array of strings.
		/// </summary>
		[DataMember]
		public string[][] columns;

		[DataMember]
		public DataRows[] rows;
	}

  [DataContract]
  public class DataRows
  {
		[DataMember]
		public string[] headers;

		[DataMember]
		public string[] data;
	}

[DataContract]
	public class ExplainPredicitonJSON
	{
		[DataMember]
		public string formName;

		[DataMember]
		public string page;

		[DataMember]
		public List<string> memberCellArray;

	}

	[DataContract]
	public class ExplainPredicitonResult
	{
		/// <summary>
		/// These five lists hold object elements, so their runtime element types are left to the
		/// serializer; DataMember works on both auto-properties and fields, which this class mixes.
		/// </summary>
		[DataMember]
		public List<object> historicaDataList { get; set; }

		[DataMember]
		public List<object> predictionBaseCaseDataList { get; set; }

		[DataMember]
		public List<object> fittedValueDataList { get; set; }

		[DataMember]
		public List<object> bestCaseDataList { get; set; }

		[DataMember]
		public List<object> worstCaseDataList { get; set; }

		[DataMember]
		public string[] labelsList;

		[DataMember]
		public string bestCaseConfidenceInterval;

		[DataMember]
		public string worstCaseConfidenceInterval;

		[DataMember]
		public ExplainabilityDetailsMap explainabilityDetailsMap { get; set; }

		/// <summary>
		/// The four date bounds are kept as strings, and this type does no parsing of them.
		/// </summary>
		[DataMember]
		public string historicalStartDate;

		[DataMember]
		public string historicalEndDate;

		[DataMember]
		public string predictionStartDate;

		[DataMember]
		public string predictionEndDate;

		[DataMember]
		public int historicalPeriods;

        /// <summary>
        /// created is a long, unlike the string dates above.
        /// </summary>
        [DataMember]
        public long created;
    }

  [DataContract]
  public class ExplainabilityDetailsMap
  {
    [DataMember]
    public string featureImportance;

    [DataMember]
    public string missingVals;

    [DataMember]
    public string errType;

    [DataMember]
    public string evtsAdjusted;

    [DataMember]
    public string errVal;

    [DataMember]
    public string accuracy;

    [DataMember]
    public string predictionIntervalType;

    [DataMember]
    public string outliers;

    /// <summary>
    /// The underscore-prefixed names are used as they stand and are themselves the serialized keys.
    /// </summary>
    [DataMember]
    public string _sP;

    [DataMember]
    public string bestAlgorithm;

    [DataMember]
    public string _sVer;
  }
 }
