/*
 * Declares request and response shapes for insight queries. InsightSlice wraps a Slice made of an
 * AxisPov and two AxisDefinition axes, while InContextInsightList carries links plus a list of
 * InsightInfo entries.
 */
using System.Collections.Generic;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.PBCS;


namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    public class Slice
    {
        public AxisPov pov { get; set; }
        public AxisDefinition columnAxisDefinition { get; set; }
        public AxisDefinition rowAxisDefinition { get; set; }
    }

    public class AxisPov
    {
        public List<string> dimensions { get; set; }
        /// <summary>
        /// Unlike the grid types' Pov, members here is a flat list rather than a jagged array.
        /// </summary>
        public List<string> members { get; set; }
    }

    public class InsightSlice
    {
        /// <summary>
        /// These initializers run when an InsightSlice is constructed, so a new instance holds
        /// USE_EXISTING, CUBE and Plan1 unless other values are set.
        /// </summary>
        public string retrievalMode { get; set; } = "USE_EXISTING";
        public Slice slice { get; set; }
        public string dataSourceType { get; set; } = "CUBE";
        public string location { get; set; } = "Plan1";
    }

    public class InContextInsightList
    {
        public List<Link> links { get; set; }
        public List<InsightInfo> insights { get; set; }
    }

    public class InsightInfo
    {        
        public int id { get; set; }
        public string type { get; set; }
        public string accountName { get; set; }
        public string planType { get; set; }
        /// <summary>
        /// actualImpact is a string, while actualImpactValue and outlierValue are doubles; these
        /// are separate properties, and nothing here keeps them in step.
        /// </summary>
        public string actualImpact { get; set; }
        public string percentImpact { get; set; }
        public string createdDate { get; set; }
        public string description { get; set; }
        public double outlierValue { get; set; }
        public string standardVariance { get; set; }
        public double actualImpactValue { get; set; }    
    }
}
