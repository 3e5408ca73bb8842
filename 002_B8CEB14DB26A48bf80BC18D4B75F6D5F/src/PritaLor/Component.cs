/*
 * Holds one dashboard component's settings and maps them onto the interop enums. The data source
 * type and chart type choose the object kind. The data source type alone chooses the dashboard
 * data source kind.
 */
using System.Collections.Generic;
using System.Web;
using Oracle.SmartView.Interop.SVRC;

namespace PritaLor
{
    public class Component
    {
        public string id { get; set; }
        public string title { get; set; }
        public ChartOptions chartOptions { get; set; }
        public string datasourceString { get; set; }
        public string datasourceType { get; set; }
        public List<object> localPovDims { get; set; }
        public FormOptions formOptions { get; set; }
        public Status status { get; set; }
        public LocalizedFormInfo localizedFormInfo;
        public string formName { get; set; }
        public string planType { get; set; }
        public bool isReadOnly { get; set; }
        public SVLayoutItemPosition svLayoutPosition;
        /// <summary>
        /// Text wins over chart type: datasourceType "text" gives SV_OBJ_TEXT even when chartType
        /// is "grid". A null chartOptions never yields a report and falls through to chart.
        /// </summary>
        public SVObjectType SVObjectType
        {
            get
            {
                if(datasourceType == "text")
                {
                    return SVObjectType.SV_OBJ_TEXT;
                }
                else if(chartOptions != null && chartOptions.chartType == "grid")
                {
                    return SVObjectType.SV_OBJ_REPORT;
                }
                else
                {
                    return SVObjectType.SV_OBJ_CHART;
                }
            }
        }
        public SVDashBoardDataSourceType GetSVDashBoardDataSourceType()
        {
            // The match is exact and case-sensitive. "cube_qa" and "text" map to a temporary form.
            // "grid", null and any other value share the connection case.
            switch (datasourceType)
            {
                case "cube_qa":
                case "text":
                    return SVDashBoardDataSourceType.SV_DASHBOARD_DATASOURCE_TYPE_TEMP_FORM;
                case "grid":
                default:
                    return SVDashBoardDataSourceType.SV_DASHBOARD_DATASOURCE_TYPE_CONNECTION;
            }
        }
    }
}
