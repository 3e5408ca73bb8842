/*
 * Holds a report's metadata and the objects it renders, and turns the report's prompt and POV
 * selections into URL query fragments. DataSourceInfo is filled either from an XML node's
 * attributes or from five strings. MRObjectInfo parses a pipe-separated id string and can have a
 * DataSourceInfo attached afterwards. MRMetadata groups MRObjectInfo lists by kind (grid, chart,
 * image, text) next to the prompt and POV dictionaries. Callers fill those dictionaries and then
 * call GeneratePromptPart and GeneratePOVsPart to get the pieces they append to a URL.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Xml;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// Describes where a grid's data comes from (server, application, cube, URL and type), as plain
    /// string properties with no validation.
    /// </summary>
    public class DataSourceInfo
    {
        private string serverName;
        private string appName;
        private string cubeName;
        private string sURL;
        private string type;

        /// <summary>
        /// Matches each attribute name exactly and case-sensitively, so "Cube" would be ignored
        /// like "form" and any unknown name. Properties whose attribute is absent stay null. For
        /// example, an element with cube="C" srv="S" yields CubeName "C", ServerName "S", and null
        /// AppName, URL and Type.
        /// </summary>
        public DataSourceInfo(XmlNode gridDSInfo)
        {
            foreach (XmlAttribute itemAttribute in gridDSInfo.Attributes)
            {
                switch (itemAttribute.Name)
                {
                    case "cube":
                        this.CubeName = itemAttribute.Value;
                        break;
                    case "app":
                        this.AppName = itemAttribute.Value;
                        break;
                    case "srv":
                        this.ServerName = itemAttribute.Value;
                        break;
                    case "url":
                        this.URL = itemAttribute.Value;
                        break;
                    case "type":
                        this.Type = itemAttribute.Value;
                        break;
                    case "form":// not needed
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The parameter order is url, server, app, cube, type, which differs from the field order,
        /// so positional callers must follow this signature.
        /// </summary>
        public DataSourceInfo(string _url, string _server, string _app, string _cube, string _type)
        {
            serverName = _server;
            sURL = _url;
            appName = _app;
            cubeName = _cube;
            type = _type;
        }

        public string ServerName
        {
            get
            {
                return serverName;
            }
            set
            {
                serverName = value;
            }
        }

        public string AppName
        {
            get
            {
                return appName;
            }
            set
            {
                appName = value;
            }
        }

        public string CubeName
        {
            get
            {
                return cubeName;
            }
            set
            {
                cubeName = value;
            }
        }

        public string URL
        {
            get
            {
                return sURL;
            }
            set
            {
                sURL = value;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }

    /// <summary>
    /// Identifies one rendered report object, parsed from a '|' separated string, with an optional
    /// data source set later through the property.
    /// </summary>
    public class MRObjectInfo
    {
        private string renderedObjIdId;// vista_Row2_Column_2
        private string gridId; // ob413_41_733
        private string objName;
        private bool isChart;
        private DataSourceInfo dataSourceInfo;

        /// <summary>
        /// The first segment always becomes RenderedObjectId, because Split never returns null or
        /// an empty array. Three segments map to id|grid|name and two to id|name, leaving GridId
        /// null. One segment, or four or more, sets only the rendered id. For example, "a|b|c"
        /// gives grid "b" and name "c", while "a|c" gives name "c". A null argument throws on
        /// Split.
        /// </summary>
        public MRObjectInfo(string objInfoStr)
        {
            string[] arrRenderedIds = objInfoStr.Split('|');

            if (arrRenderedIds != null && arrRenderedIds.Length > 0)
            {
                this.renderedObjIdId = arrRenderedIds[0];

                if (arrRenderedIds.Length == 3)
                {
                    this.gridId = arrRenderedIds[1];
                    this.objName = arrRenderedIds[2];
                }
                if (arrRenderedIds.Length == 2)
                {
                    this.objName = arrRenderedIds[1];
                }
            }
            // IsChart is not set here, so it keeps its default of false until a caller assigns it.
            this.dataSourceInfo = null;
        }

        public string RenderedObjectId
        {
            get
            {
                return renderedObjIdId;
            }
            set
            {
                renderedObjIdId = value;
            }
        }

        public string ObjectName
        {
            get
            {
                return objName;
            }
            set
            {
                objName = value;
            }
        }

        public string GridId
        {
            get
            {
                return gridId;
            }
            set
            {
                gridId = value;
            }
        }


        public bool IsChart
        {
            get
            {
                return isChart;
            }
            set
            {
                isChart = value;
            }
        }

        public DataSourceInfo DataSourceInfo
        {
            get
            {
                return dataSourceInfo;
            }
            set
            {
                dataSourceInfo = value;
            }
        }
    }


    /// <summary>
    /// Collects everything needed to build a report request: ids, prompt and POV selections, and
    /// the rendered objects sorted by kind.
    /// </summary>
    class MRMetadata
    {
        // mr complex metadata
        private string reportId;
        private string gridId;
        /// <summary>
        /// Keyed by dimension name. Each list holds the selected members, so one dimension can
        /// carry several selections.
        /// </summary>
        private Dictionary<string, List<string>> prompts;// may be empty, it's not a must.
        /// <summary>
        /// Keyed by dimension name, with exactly one member per dimension, unlike prompts.
        /// </summary>
        private Dictionary<string, string> povs;
        private string reportName;
        private bool isInsertedReport;
        private List<MRObjectInfo> gridIds;
        private List<MRObjectInfo> chartIds;
        private List<MRObjectInfo> imageIds;
        private List<MRObjectInfo> textIds;

        /// <summary>
        /// Null until assigned, so GetPOVDataSources can hand back null.
        /// </summary>
        private Dictionary<string, List<DataSourceInfo>> povDataSourceMap;

        /// <summary>
        /// Starts every list and both dictionaries empty so callers can add to them directly, and
        /// so that both Generate methods return "" before anything is added.
        /// </summary>
        public MRMetadata()
        {
            isInsertedReport = false;
            gridIds = new List<MRObjectInfo>();
            chartIds = new List<MRObjectInfo>();
            imageIds = new List<MRObjectInfo>();
            textIds = new List<MRObjectInfo>();
            prompts = new Dictionary<string, List<string>>();
            povs = new Dictionary<string, string>();
            povDataSourceMap = null;
        }

        public string ReportId
        {
            get
            {
                return reportId;
            }
            set
            {
                reportId = value;
            }
        }

        public string GridId
        {
            get
            {
                return gridId;
            }
            set
            {
                gridId = value;
            }
        }

        public Dictionary<string, List<string>> Prompts
        {
            get
            {
                return prompts;
            }
            set
            {
                prompts = value;
            }
        }

        public Dictionary<string, string> POVs
        {
            get
            {
                return povs;
            }
            set
            {
                povs = value;
            }
        }

        public string ReportName
        {
            get
            {
                return reportName;
            }
            set
            {
                reportName = value;
            }
        }

        public List<MRObjectInfo> GridIds
        {
            get
            {
                return gridIds;
            }
            set
            {
                gridIds = value;
            }
        }

        public List<MRObjectInfo> ChartIds
        {
            get
            {
                return chartIds;
            }
            set
            {
                chartIds = value;
            }
        }

        public List<MRObjectInfo> ImageIds
        {
            get
            {
                return imageIds;
            }
            set
            {
                imageIds = value;
            }
        }

        public List<MRObjectInfo> TextIds
        {
            get
            {
                return textIds;
            }
            set
            {
                textIds = value;
            }
        }

        public bool IsInsertedReport
        {
            get
            {
                return isInsertedReport;
            }

            set
            {
                isInsertedReport = value;
            }
        }

        /*
         *  Construct following part for URL.
         *      &prompts=POV2:60000 for a single member; or POV2:90000;80000 for multi select.
         */
        internal string GeneratePromptPart()
        {
            // The early return lets callers concatenate the result unconditionally. It also keeps
            // the trailing-comma Remove below from running on an empty string, where Remove(-1)
            // would throw.
            if (prompts == null || prompts.Count == 0)
            {
                return "";
            }
            string partial = "";
            // Dimensions appear in the dictionary's enumeration order, and each one is written as
            // "name:members,".
            foreach (string dimName in prompts.Keys)
            {
                partial += dimName + ":";
                // An empty member list produces "Dim:" with nothing after it, and a null list
                // throws. For example, {POV2:[90000,80000], POV3:[1]} builds
                // "POV2:90000;80000,POV3:1,".
                string tmp = string.Join(";", prompts[dimName].ToArray());
                partial += tmp;
                partial += ",";
            }
            // Drops the single trailing comma. Count > 0 guarantees at least one was written, so
            // the example above becomes "&prompts=POV2:90000;80000,POV3:1".
            partial = partial.Remove(partial.Length - 1);
            partial = "&prompts=" + partial;
            return partial;
        }

        internal string GeneratePOVsPart()
        {
            if (povs == null || povs.Count == 0)
            {
                return "";
            }
            string partial = "";
            // Same scheme as GeneratePromptPart but with one value per dimension. For example,
            // {Entity:E1, Scenario:Actual} becomes "&globalPov=Entity:E1,Scenario:Actual".
            foreach (string dimName in povs.Keys)
            {
                partial += dimName + ":";
                string tmp = povs[dimName];
                partial += tmp;
                partial += ",";
            }
            partial = partial.Remove(partial.Length - 1);
            partial = "&globalPov=" + partial;
            return partial;
        }

        /// <summary>
        /// Only the report id is logged; an unset id prints the literal text "null".
        /// </summary>
        internal string DumpToLog()
        {
            string dump = "MR_Metadata : [";

            string content = "ReportID: " + (reportId != null ? reportId : "null");
            return dump + content + " ]";

        }

        /// <summary>
        /// Returns the stored dictionary reference itself, which may be null, so changes made by
        /// the caller affect this instance.
        /// </summary>
        internal Dictionary<string, List<DataSourceInfo>> GetPOVDataSources()
        {
            return povDataSourceMap;
        }

        internal void SetPOVDataSources(string reportId)
        {
        }
    }
}
