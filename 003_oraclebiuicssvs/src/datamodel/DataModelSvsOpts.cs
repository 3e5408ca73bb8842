/*
 * Holds the options passed as the last argument to the data model service calls and converts them
 * to and from AMF through IExternalizable. WriteExternal writes the sixteen fields in alphabetical
 * order of their names and then the base class data, and ReadExternal reads them back in exactly
 * that order, so the two methods must change together. Fields marked ClientVersion are read and
 * written with that same version number passed to the input, output or CSSerializer call.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class DataModelSvsOpts : SvsOpts, IExternalizable {
        /// <summary>
        /// Each ClientVersion value here (4.0 or 4.1) matches the number passed for that field in
        /// both ReadExternal and WriteExternal, so a new versioned field needs the same number in
        /// all three places.
        /// </summary>
        [ClientVersion(4.0)]
        private string  apiVersion;
        private int     batchSize;
        [ClientVersion(4.0)]    
        private bool    bypassCache;
        private Dictionary<string, string> columnSelectorValue;
        private bool    ignoreGFP;
        [ClientVersion(4.0)]
        private bool    includeFormattedJSONData;
        private List<Parameter> parameters;
        [ClientVersion(4.0)]
        private string searchID;
        private string  startRow;
        private string  stateId;
        [ClientVersion(4.1)]
        private string  usageTrackingPathInfo;
        [ClientVersion(4.0)]
        private string  usageTrackingQuerySrc;
        private string  viewId;
        private string  viewSelectorValue;
        private int     waitDuration;
        [ClientVersion(4.1)]
        private string  xsaRoles;

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used. It registers
        /// two class name aliases: one for this type and one for Parameter, the element type of the
        /// parameters list.
        /// </summary>
        static DataModelSvsOpts() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.DataModelSvsOpts", "oracle.bi.ui.cs.svs.datamodel.DataModelSvsOpts");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.Parameter", "oracle.bi.ui.cs.svs.model.Parameter");
        }

        /// <summary>
        /// Leaves every field at its default: null for strings and collections, 0 for batchSize and
        /// waitDuration, and false for the flags.
        /// </summary>
        public DataModelSvsOpts() {}
        
        /// <summary>
        /// These properties are plain pass-throughs with no checks; the serialized order is set
        /// only by the two methods at the end.
        /// </summary>
        public string ApiVersion {
            get { return apiVersion; }
            set { apiVersion = value; }
        }
        
        public int BatchSize {
            get { return batchSize; }
            set { batchSize = value; }
        }
	
        public bool BypassCache {
            get { return bypassCache; }
            set { bypassCache = value; }
        }
        
        public Dictionary<string, string> ColumnSelectorValue {
            get { return columnSelectorValue; }
            set { columnSelectorValue = value; }
        }
        
        public bool IgnoreGFP {
            get { return ignoreGFP; }
            set { ignoreGFP = value; }
        }

        public bool IncludeFormattedJSONData {
            get { return includeFormattedJSONData; }
            set { includeFormattedJSONData = value; }
        }
        
        public List<Parameter> Parameters {
            get { return parameters; }
            set { parameters = value; }
        }

        public string SearchID {
            get { return searchID; }
            set { searchID = value; }
        }

        public string StartRow {
            get { return startRow; }
            set { startRow = value; }
        }
	
        public string StateId {
            get { return stateId; }
            set { stateId = value; }
        }

        public string UsageTrackingPathInfo {
            get { return usageTrackingPathInfo; }
            set { usageTrackingPathInfo = value; }
        }
	
        public string UsageTrackingQuerySrc {
            get { return usageTrackingQuerySrc; }
            set { usageTrackingQuerySrc = value; }
        }

        public string ViewId {
            get { return viewId; }
            set { viewId = value; }
        }
        
        public string ViewSelectorValue {
            get { return viewSelectorValue; }
            set { viewSelectorValue = value; }
        }

        public int WaitDuration {
            get { return waitDuration; }
            set { waitDuration = value; }
        }
        
        public string XsaRoles {
            get { return xsaRoles; }
            set { xsaRoles = value; }
        }
        
        /// <summary>
        /// Strings and collections come through CSSerializer, while ints and booleans are read
        /// directly from the input. The collections are read with their target type so the casts to
        /// Dictionary and List hold. base.ReadExternal runs last, matching the base write that ends
        /// WriteExternal.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) {
            apiVersion = (string )CSSerializer.ReadObject(input, 4.0);
            batchSize = input.ReadInt();
            bypassCache = input.ReadBoolean(4.0);
            columnSelectorValue = (Dictionary<string, string> )CSSerializer.ReadGenericObject(input, typeof(Dictionary<string, string>));
            ignoreGFP = input.ReadBoolean();
            includeFormattedJSONData = input.ReadBoolean(4.0);
            parameters = (List<Parameter> )CSSerializer.ReadGenericObject(input, typeof(List<Parameter>));
            searchID = (string )CSSerializer.ReadObject(input, 4.0);
            startRow = (string )CSSerializer.ReadObject(input);
            stateId = (string )CSSerializer.ReadObject(input);
            usageTrackingPathInfo = (string )CSSerializer.ReadObject(input, 4.1);
            usageTrackingQuerySrc = (string )CSSerializer.ReadObject(input, 4.0);
            viewId = (string )CSSerializer.ReadObject(input);
            viewSelectorValue = (string )CSSerializer.ReadObject(input);
            waitDuration = input.ReadInt();
            xsaRoles = (string )CSSerializer.ReadObject(input, 4.1);
            base.ReadExternal(input);
        }

        /// <summary>
        /// A field inserted anywhere here needs its read at the same position in ReadExternal;
        /// otherwise every later value is read into the wrong field.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output) {
            CSSerializer.WriteObject(output, apiVersion, 4.0);
            output.WriteInt(batchSize);
            output.WriteBoolean(bypassCache, 4.0);
            CSSerializer.WriteObject(output, columnSelectorValue);
            output.WriteBoolean(ignoreGFP);
            output.WriteBoolean(includeFormattedJSONData, 4.0);
            CSSerializer.WriteObject(output, parameters);
            CSSerializer.WriteObject(output, searchID, 4.0);
            CSSerializer.WriteObject(output, startRow);
            CSSerializer.WriteObject(output, stateId);
            CSSerializer.WriteObject(output, usageTrackingPathInfo, 4.1);
            CSSerializer.WriteObject(output, usageTrackingQuerySrc, 4.0);
            CSSerializer.WriteObject(output, viewId);
            CSSerializer.WriteObject(output, viewSelectorValue);
            output.WriteInt(waitDuration);
            CSSerializer.WriteObject(output, xsaRoles, 4.1);
            base.WriteExternal(output);
        }
    }
}
