/*
 * Plain data classes with no behavior, used only to hold and carry values. PredictionJobJson is
 * the root of one object graph for a prediction job: dates, model mapping, slice members and
 * forecasting options hang off it as nested objects. Its properties and those of its nested types
 * carry no attributes, so any serializer that maps them uses the lowercase names as written. The
 * remaining types are marked with data-contract attributes and describe grid dimensions, with
 * DimensionInfo as the shared base for several dimension kinds. Nothing here validates values, so
 * callers must check for nulls and ranges themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// Nested objects such as dateSelection, modelMapping and predictionOptions, and the slicePOV
    /// dictionary, stay null unless set or supplied by the input, so code should test them before
    /// walking down the graph.
    /// </summary>
    public class PredictionJobJson
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string calendarUuid { get; set; }
        public string predictionInterval { get; set; }
        public int totalMembersCount { get; set; }
        public bool savePredictions { get; set; }
        public bool generateReport { get; set; }
        public DateSelection dateSelection { get; set; }
        public ModelMapping modelMapping { get; set; }
        /// <summary>
        /// Keyed by string; each value pairs a plan type name and index with a member-selection
        /// string and its list of dimension members.
        /// </summary>
        public Dictionary<string, SlicePOVDetail> slicePOV { get; set; }
        public string createdBy { get; set; }
        public string objectType { get; set; }
        public string parentId { get; set; }
        /// <summary>
        /// Independent of predictionOptions.multivariateValid; nothing keeps the two flags in step.
        /// </summary>
        public bool multivariateValid { get; set; }
        public bool isAnomalyInsightJob { get; set; }
        public PredictionOptions predictionOptions { get; set; }
        /// <summary>
        /// Held as a 64-bit integer; no conversion to a date happens here.
        /// </summary>
        public long modifiedUTC { get; set; }
        public bool isMultivariateJob { get; set; }
        public bool asoParentMemberIncluded { get; set; }
        public bool isAutoPredictJob { get; set; }
        public bool isHistoricalInsightJob { get; set; }
        public bool isPredictionInsightJob { get; set; }
        public string uuid { get; set; }
        public string displayName { get; set; }
        public string displayPath { get; set; }
        public string path { get; set; }
    }

    /// <summary>
    /// historicalPeriods and futurePeriods are plain counts stored beside four Period bounds, and
    /// nothing ties the counts to the spans those bounds describe.
    /// </summary>
    public class DateSelection
    {
        public int historicalPeriods { get; set; }
        public int futurePeriods { get; set; }
        public Period historicalStartDate { get; set; }
        public Period historicalEndDate { get; set; }
        public Period startDate { get; set; }
        public Period endDate { get; set; }
    }
    /// <summary>
    /// year and period are strings, not numbers, so ordering or arithmetic on them needs parsing by
    /// the caller.
    /// </summary>
    public class Period
    {
        public string year { get; set; }
        public string period { get; set; }
        public string dateRangeSelectionType { get; set; }
        public Dictionary<string, MemberMap> mbrMap { get; set; }
    }
    public class MemberMap
    {
        public int dimId { get; set; }
        public string dimension { get; set; }
        public string member { get; set; }
        public int dimType { get; set; }
        public int memberId { get; set; }
    }
    /// <summary>
    /// Both properties share the FeatureCollection type.
    /// </summary>
    public class ModelMapping
    {
        public FeatureCollection features { get; set; }
        public FeatureCollection forecastFeatures { get; set; }
    }
    public class FeatureCollection
    {
        /// <summary>
        /// These lists are typed as object, so the shape of each element is set by whatever fills
        /// them and readers must cast or inspect each one.
        /// </summary>
        public List<object> outputFeature { get; set; }
        public List<object> inputFeatures { get; set; }
        public List<object> feature { get; set; }
        public List<object> modelScope { get; set; }
        public string planType { get; set; }
        public string timestamp { get; set; }
        public string version { get; set; }
    }
    public class SlicePOVDetail
    {
        public string planType { get; set; }
        public int planTypeIndex { get; set; }
        public string mbrSelectionStr { get; set; }
        public List<DimMember> dimMembers { get; set; }
    }
    /// <summary>
    /// Unlike MemberMap it has a pov flag and no memberId, so the two are not interchangeable.
    /// </summary>
    public class DimMember
    {
        public int dimId { get; set; }
        public string dimension { get; set; }
        public string member { get; set; }
        public int dimType { get; set; }
        public bool pov { get; set; }
    }
    /// <summary>
    /// Several mode settings, such as arimamodelSelectionType and screenDetectionMethod, are bare
    /// ints with no enum, so their meaning is not defined in this class.
    /// </summary>
    public class PredictionOptions
    {
        public string errorMeasure { get; set; }
        public string forecastTechnique { get; set; }
        public int leadValue { get; set; }
        public int holdOutPeriod { get; set; }
        public bool includeEvents { get; set; }
        public bool adjustOutliers { get; set; }
        public bool fillInMissingValues { get; set; }
        public double accuracyThreshold { get; set; }
        public bool predictionPeriodOverride { get; set; }
        public int periodsPerCycle { get; set; }
        public bool yearlySeasonalOverride { get; set; }
        public bool seasonalMethods { get; set; }
        public bool nonSeasonalMethods { get; set; }
        public bool arima { get; set; }
        public bool arimaextendedSearch { get; set; }
        public int arimamodelSelectionType { get; set; }
        public int boxCoxTransformationType { get; set; }
        public double minimumMissingValueThreshold { get; set; }
        public int fillMissingLastPeriodHistData { get; set; }
        /// <summary>
        /// Separate from PredictionJobJson.predictionInterval; setting one does not change the
        /// other.
        /// </summary>
        public string predictionInterval { get; set; }
        public int screenDetectionMethod { get; set; }
        public double msdstdDev { get; set; }
        public double madstdDev { get; set; }
        public double iqdstdDev { get; set; }
        public int screenAdjustmentMethod { get; set; }
        public int neighborInterpolationType { get; set; }
        public int neighbors { get; set; }
        public int automaticallyDetectEvents { get; set; }
        public string algorithm { get; set; }
        /// <summary>
        /// Untyped lists, like those in FeatureCollection, and null until assigned.
        /// </summary>
        public List<Object> bestCase { get; set; }
        public List<Object> worstCase { get; set; }
        public List<Object> fittedValues { get; set; }
        public bool isImputeFutureValues { get; set; }
        public bool isEnableFeatureSelection { get; set; }
        public bool multivariateValid { get; set; }
        public bool includeSkipEvents { get; set; }
    }

    /// <summary>
    /// Only members marked DataMember take part in data-contract serialization, and each Name is
    /// the exact key used. level and formula start as the string "0" only when built with new; a
    /// data-contract serializer creates objects without running initializers, so a missing key
    /// leaves them null.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class PageMember
    {
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string id { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public string name { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "display")]
        public string display { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "level")]
        public string level { get; set; } = "0";
        [System.Runtime.Serialization.DataMember(Name = "formula")]
        public string formula { get; set; } = "0";
    };

    /// <summary>
    /// Declares no members, so an instance carries no data.
    /// </summary>
    public class LocalPOV
    {
    };

    /// <summary>
    /// id is an int while dimType and hidden are strings; type starts as "none" and hidden as "0".
    /// A serialized derived object holds these base keys alongside its own.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class DimensionInfo
    {
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public int id { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "name")]
        public string name { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "display")]
        public string display { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "type")]
        public string type { get; set; } = "none";

        [System.Runtime.Serialization.DataMember(Name = "dimType")]
        public string dimType { get; set; }
        
        [System.Runtime.Serialization.DataMember(Name = "hidden")]
        public string hidden { get; set; } = "0";
    };

    //RowCol class which inherits from DimensionInfo
    [System.Runtime.Serialization.DataContract]
    public class RowColDimInfo : DimensionInfo
    {
        [System.Runtime.Serialization.DataMember(Name = "index")]
        public int index { get; set; }
    }

    //Page class which inherits from DimensionInfo
    [System.Runtime.Serialization.DataContract]
    public class PageDimInfo : DimensionInfo
    {
        [System.Runtime.Serialization.DataMember(Name = "members")]
        public PageMember[] members { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "mbr")]
        public string mbr { get; set; } = "";
        /// <summary>
        /// Starts at -1 and mbr at an empty string, unlike the int and string properties that fall
        /// back to 0 and null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "page")]
        public int page { get; set; } = -1;
    };

    //POV class which inherits from DimensionInfo
    [System.Runtime.Serialization.DataContract]
    public class POVDimInfo : DimensionInfo
    {       
        [System.Runtime.Serialization.DataMember(Name = "pov")]
        public string pov { get; set; } = "";
    };
    /// <summary>
    /// Adds a displayMembers string array on top of the POV record; it stays null until assigned.
    /// </summary>
    public class POVDimInfoAdhoc : POVDimInfo
    {
        [System.Runtime.Serialization.DataMember(Name = "displayMembers")]
        public string[] displayMembers { get; set; }
    };

    //UserVariables class which inherits from DimensionInfo
    [System.Runtime.Serialization.DataContract]
    public class UVDimInfo : DimensionInfo
    {
        /// <summary>
        /// Both user-variable fields start as empty strings rather than null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "userVar")]
        public string userVar { get; set; } = "";
        [System.Runtime.Serialization.DataMember(Name = "userVarName")]
        public string userVarName { get; set; } = "";
    };

    /// <summary>
    /// Not derived from DimensionInfo, and its keys are capitalized except titleCol and titleRow,
    /// so its serialized form differs from DimensionInfo's lowercase keys even where the fields
    /// overlap.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class GridDimensionInfo
    {
        [System.Runtime.Serialization.DataMember(Name = "Id")]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Name")]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Display")]
        public string Display { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Index")]
        public int Index { get; set; }

        /// <summary>
        /// titleCol and titleRow start at -1, while Index falls back to 0 as an int.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "titleCol")]
        public int titleCol { get; set; } = -1;

        [System.Runtime.Serialization.DataMember(Name = "titleRow")]
        public int titleRow { get; set; } = -1;

        [System.Runtime.Serialization.DataMember(Name = "Pov")]
        public String Pov { get; set; } = "";

        /// <summary>
        /// Hidden is text with default "0", matching DimensionInfo.hidden rather than being a bool.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "Hidden")]
        public String Hidden { get; set; } = "0";
    };
}
