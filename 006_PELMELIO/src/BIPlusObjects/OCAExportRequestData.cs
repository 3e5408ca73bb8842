/*
 * Holds the JSON body of a canvas export request. Newtonsoft writes each property under the
 * lower-case key named in its attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PELMELIO.BIPlusObjects
{
    /// <summary>
    /// Body of the canvas export request (POST .../workbooks/{id}/exports).
    /// </summary>
    public class OCAExportRequestData
    {
        [JsonProperty("canvasIds")] public List<string> CanvasIds { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("type")] public string Type { get; set; }
        [JsonProperty("format")] public string Format { get; set; }
        /// <summary>
        /// An int is always written, so an unset screen size goes out as 0 rather than being left
        /// out.
        /// </summary>
        [JsonProperty("screenwidth")] public int ScreenWidth { get; set; }
        [JsonProperty("screenheight")] public int ScreenHeight { get; set; }
    }
}
