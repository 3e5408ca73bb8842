/*
 * Plain data contracts describe a paged list of insights, each insight's comments and its data
 * slice, for the DataContract serializers to read and write. Nothing here computes values: every
 * member is a public field that serialization fills or emits directly. InsightList holds an
 * Insight array, and each Insight nests InsightComment entries, a DataSlice and a UserPrefVals
 * object as child contracts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// With no Name given, each DataMember uses its field name as the serialized name, so renaming
    /// a field changes the contract the data must match.
    /// </summary>
    [DataContract]
    public class InsightList
    {
        [DataMember] public Insight[] items;

        /// <summary>
        /// Kept apart from items; nothing here ties it to the array's length.
        /// </summary>
        [DataMember] public int totalResults;
    }

    [DataContract]
    public class Insight
    {
        [DataMember] public string[] sliceTypes;

        [DataMember] public string name;

        [DataMember] public string description;

        [DataMember] public string objectType;

        [DataMember] public string created;

        [DataMember] public string id;

        [DataMember] public string insightDesc;

        [DataMember] public string insightType;

        /// <summary>
        /// IsRequired = false is already the default, so members marked this way behave the same as
        /// unmarked ones: when the data lacks them they keep their default value (null, 0 or
        /// false).
        /// </summary>
        [DataMember(IsRequired = false)] public string acctName;

        [DataMember(IsRequired = false)] public string srcAcctName;

        [DataMember] public string insightStatus;

        [DataMember] public int insightAction;

        [DataMember] public double percImpact;

        [DataMember] public double dollarImpact;

        [DataMember] public string displayPercImpact;

        [DataMember] public string displayDollarImpact;

        [DataMember] public InsightComment[] comments;

        [DataMember] public string priority;

        [DataMember] public string pov;

        /// <summary>
        /// Separate from comments; no code here keeps it equal to comments.Length.
        /// </summary>
        [DataMember(IsRequired = false)] public int commentCount;

        [DataMember] public string cubeName;

        [DataMember] public DataSlice dataSlice;

        [DataMember(IsRequired = false)] public double outlierVal;

        /// <summary>
        /// The serialized name is matched with this exact spelling.
        /// </summary>
        [DataMember(IsRequired = false)] public string comparision;

        [DataMember] public UserPrefVals userPrefVals;

        [DataMember(IsRequired = false)] public string currentUser;

        [DataMember(IsRequired = false)] public string displaySeries1Mean;

        [DataMember(IsRequired = false)] public double series1Mean;

        [DataMember(IsRequired = false)] public double standardVariance;

        [DataMember(IsRequired = false)] public string displayStandardVariance;

        [DataMember(IsRequired = false)] public string deviationMetricName;

        [DataMember(IsRequired = false)] public string deviationMetricValue;

        [DataMember(IsRequired = false)] public string deviationThresholdValue;

        [DataMember(IsRequired = false)] public bool historicalVariance;

        [DataMember(IsRequired = false)] public int bias;

        [DataMember(IsRequired = false)] public string absoluteMeanDeviation;

        [DataMember(IsRequired = false)] public bool isParentPeriodPresent;

        [DataMember(IsRequired = false)] public string currencySymbol;

        [DataMember(IsRequired = false)] public string riskThreshold;

        [DataMember(IsRequired = false)] public string riskMetricValue;

        [DataMember(IsRequired = false)] public string anomalyPoint;

        [DataMember(IsRequired = false)] public string meanDiffFromAnomaly;

        [DataMember(IsRequired = false)] public string anomalyMethodName;

        [DataMember(IsRequired = false)] public string anomalyThresholdValue;

        [DataMember(IsRequired = false)] public string anomalyScore;

        /// <summary>
        /// Has no initializer, so it stays null when the data leaves it out.
        /// </summary>
        [DataMember] public List<string> tags;
    }

    [DataContract]
    public class InsightComment
    {
        [DataMember] public string details;

        [DataMember] public string createdBy;

        [DataMember] public string created;

        [DataMember] public int sequence;

        [DataMember] public string createdUserName;

        [DataMember] public List<string> tags;
    }

    /// <summary>
    /// Nested contracts are serialized recursively; gridDefinition may be missing from the data and
    /// then stays null.
    /// </summary>
    [DataContract]
    public class DataSlice
    {
        [DataMember] public bool exportPlanningData;

        [DataMember(IsRequired = false)] public GridDefinition gridDefinition;

        [DataMember] public ParametersToLog parametersToLog;
    }
}
