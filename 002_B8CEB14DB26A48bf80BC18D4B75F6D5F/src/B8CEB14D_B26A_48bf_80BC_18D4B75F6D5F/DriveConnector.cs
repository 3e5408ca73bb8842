/*
 * Defines the data contracts that JSON grid payloads and error payloads bind to, with each
 * DataMember name giving the JSON key rather than the property name. A grid document nests as
 * slices, then slice (row and column counts plus data), then data, which holds a range of cell
 * values with styles and a dtsource. The exception contracts follow the same slices, slice, data,
 * range path but end in a list of message and detail pairs, so error and grid replies share one
 * outer shape.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using Oracle.SmartView.Interop.SVRC;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Net.Http;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    #region DATA_MODELS_GRID_LAUNCHER

    /// <summary>
    /// Style hints for a range, each given as a list of integers; a key missing from the JSON
    /// leaves its list null.
    /// </summary>
    [DataContract]
    class RangeStyles
    {
        [DataMember(Name = "numeric")]
        // ReSharper disable once InconsistentNaming
        internal List<int> numeric { get; set; }

        [DataMember(Name = "date")]
        // ReSharper disable once InconsistentNaming
        internal List<int> date { get; set; }
    }

    [DataContract]
    class Range
    {
        /// <summary>
        /// Each inner list is one row of cell text, read from the JSON key vals.
        /// </summary>
        [DataMember(Name = "vals")]
        internal List<List<string>> gridData { get; set; }

        [DataMember(Name = "styles")]
        internal RangeStyles Styles { get; set; }
    }

    /// <summary>
    /// Here datakey is a list of strings, while JSONDTSource carries datakey as a single string.
    /// </summary>
    [DataContract]
    class DTSource
    {
        [DataMember(Name = "url")]
        internal string url { get; set; }

        [DataMember(Name = "datakey")]
        internal List<string> datakey { get; set; }
    }

    [DataContract]
    class SData
    {
        [DataMember(Name = "range")]
        internal Range range { get; set; }

        [DataMember(Name = "dtsource")]
        internal DTSource dtsource { get; set; }
    }

    /// <summary>
    /// rows and cols are plain ints, so a payload that omits them yields 0 rather than an error.
    /// </summary>
    [DataContract]
    class SliceData
    {
        [DataMember(Name = "rows")]
        internal int rows { get; set; }

        [DataMember(Name = "cols")]
        internal int cols { get; set; }

        [DataMember(Name = "data")]
        internal SData data { get; set; }
    }

    [DataContract]
    class Slices
    {
        [DataMember(Name = "slice")]
        internal SliceData slice { get; set; }
    }

    [DataContract]
    class JSONGrid
    {
        [DataMember(Name = "slices")]
        internal Slices slices { get; set; }
    }

    /// <summary>
    /// Every member is a string, so numbers or objects under these keys will not bind as they
    /// stand.
    /// </summary>
    [DataContract]
    class JSONDTSource
    {
        [DataMember(Name = "responseType")]
        // ReSharper disable once InconsistentNaming
        internal string _responseType { get; set; }

        [DataMember(Name = "url")]
        // ReSharper disable once InconsistentNaming
        internal string _sourceURL { get; set; }

        [DataMember(Name = "launchType")]
        //  ReSharper disable once InconsistentNaming
        internal string _launchType { get; set; }

        [DataMember(Name = "datakey")]
        // ReSharper disable once InconsistentNaming
        internal string _datakey { get; set; }

        [DataMember(Name = "payload")]
        // ReSharper disable once InconsistentNaming
        internal string _payLoad { get; set; }
    }

    [DataContract]
    class DTOutput
    {
        [DataMember(Name = "outputType")]
        // ReSharper disable once InconsistentNaming
        internal string _oType { get; set; }

        /// <summary>
        /// sessionId must arrive as a JSON number; a missing key leaves 0.
        /// </summary>
        [DataMember(Name = "sessionId")]
        // ReSharper disable once InconsistentNaming
        internal int _sessionID { get; set; }

        [DataMember(Name = "output")]
        // ReSharper disable once InconsistentNaming
        internal string _oGrid { get; set; }
    }

    #endregion DATA_MODELS_GRID_LAUNCHER

    #region DATA_MODELS_SDK_EXCEPTIONS
    /// <summary>
    /// One error entry, with the message read from the key ERR_MSG and the extra text from details.
    /// </summary>
    [DataContract]
    public class ExVals
    {
        [DataMember(Name = "ERR_MSG")]
        // ReSharper disable once InconsistentNaming
        public string err_msg { get; set; } = "";

        [DataMember(Name = "details")]
        // ReSharper disable once InconsistentNaming
        public string err_details { get; set; } = "";
    }

    [DataContract]
    public class ExRange
    {
        [DataMember(Name = "vals")]
        // ReSharper disable once InconsistentNaming
        public List<ExVals> _vals { get; set; }
    }

    [DataContract]
    public class ExData
    {
        [DataMember(Name = "range")]
        public ExRange exRange { get; set; }
    }

    [DataContract]
    public class ExSlice
    {
        [DataMember(Name = "data")]
        // ReSharper disable once InconsistentNaming
        public ExData _data { get; set; }
    }

    [DataContract]
    public class ExSlices
    {
        [DataMember(Name = "slice")]
        // ReSharper disable once InconsistentNaming
        public ExSlice _slice { get; set; }
    }

    /// <summary>
    /// Root of an error reply, whose entries sit at slices.slice.data.range.vals as ExVals items.
    /// </summary>
    [DataContract]
    public class DTException
    {
        [DataMember(Name = "slices")]
        // ReSharper disable once InconsistentNaming
        public ExSlices _slices { get; set; }

    }
    #endregion DATA_MODELS_SDK_EXCEPTIONS
}
