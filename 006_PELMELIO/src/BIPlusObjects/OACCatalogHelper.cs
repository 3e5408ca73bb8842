/*
 * Wraps the REST calls needed to export a workbook canvas as an image: listing workbooks, listing
 * a workbook's canvases, starting an export, checking its work request and downloading the result.
 * Every method builds a fresh OACClient from the shared static oacBaseUrl, so setBaseURL must run
 * before any of them. Replies come back as raw JSON text. OACExportResponse can pull a work
 * request id from the export reply, and CheckStatus and GetImage take that id.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using PELMELIO.BIPlusObjects;
using Newtonsoft.Json;

namespace PELMELIO.BIPlusObjects
{
    internal static class OACCatalogHelper
    {
        /// <summary>
        /// Endpoints are built by plain string concatenation of these pieces. Each endpoint starts
        /// with '/', so HttpClient resolves it from the host root, and any path left in the base
        /// address is dropped.
        /// </summary>
        static string urlSuffix = "/api/dv/api/v3/items/", workbooksSearchEndPoint = "workbooks?search=*", workbooksEndPoint = "workbooks/",
                      workRequestsEndPoint = "workRequests/", canvasesActionEndPoint = "/actions/getCanvases", exportsEndPoint = "/exports/",
                      oacBaseUrl = "", fwdSlashSep = "/";

        static string oacCanvasesListUrl = "";

        public static async Task<string> GetWorkbooks()
        {
            OACClient OACObj = new OACClient(oacBaseUrl);
            string endpoint = urlSuffix + workbooksSearchEndPoint;

            return await OACObj.GetAsync(endpoint);
        }
        /// <summary>
        /// URL param in InteropDocProperties will be http://host/analytics/pelmelio and OAC requires: http://host/
        /// </summary>
        /// <param name="url"></param>
        public static void setBaseURL(string url)
        {
            oacBaseUrl = url.Replace("/analytics/pelmelio", "");
        }

        public static async Task<string> GetCanvasesList(string workbookId)
        {
            OACClient OACObj = new OACClient(oacBaseUrl);
            // For workbook "w1" this yields
            // "/api/dv/api/v3/items/workbooks/w1/actions/getCanvases".
            string endpoint = urlSuffix + workbooksEndPoint + workbookId + canvasesActionEndPoint;

            // The action is a POST whose body is an empty JSON object. Because it is already
            // HttpContent, PostAsync sends it as is.
            StringContent stringContent = new StringContent("{}", Encoding.UTF8, "application/json");

            return await OACObj.PostAsync(endpoint, stringContent);
        }

        public static async Task<string> CreateExport(string workbookId, string canvasId, string filename, string format = "png")
        {
            OACClient OACObj = new OACClient(oacBaseUrl);
            string endpoint = urlSuffix + workbooksEndPoint + workbookId + exportsEndPoint;

            // Each export holds exactly one canvas and is sent as a file at a fixed 800 by 400
            // screen size. Only the format varies, and it is png unless given.
            var postData = new OCAExportRequestData
            {
                CanvasIds = new List<string> { canvasId },
                Name = filename,
                Format = format,
                Type = "file",
                ScreenWidth = 800,
                ScreenHeight = 400
            };
            return await OACObj.PostAsync(endpoint, postData);
        }

        public static async Task<string> CheckStatus(string workrequestId)
        {
            string workRequestSubUrl = "/api/dv/v1/"; // Work Request URL is : /api/dv/v1/ which is not same as others
            OACClient OACObj = new OACClient(oacBaseUrl);
            // For id "42" this yields "/api/dv/v1/workRequests/42".
            string endpoint = workRequestSubUrl + workRequestsEndPoint + workrequestId;

            return await OACObj.GetAsync(endpoint);
        }

        public static async Task<string> GetImage(string workbookId, string workrequestId, string filePath)
        {
            OACClient OACObj = new OACClient(oacBaseUrl);
            string endpoint = urlSuffix + workbooksEndPoint + workbookId + exportsEndPoint + workrequestId;

            byte[] imageData = await OACObj.GetImageAsync(endpoint);

            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.File.WriteAllBytes(filePath, imageData);

            return filePath;
        }
    }
}
