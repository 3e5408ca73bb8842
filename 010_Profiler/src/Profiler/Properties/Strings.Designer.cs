namespace Profiler.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Profiler.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Browser Traffic.
        /// </summary>
        internal static string STR_BROWSER_TRAFFIC {
            get {
                return ResourceManager.GetString("STR_BROWSER_TRAFFIC", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Capture.
        /// </summary>
        internal static string STR_CAPTURE {
            get {
                return ResourceManager.GetString("STR_CAPTURE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Clear.
        /// </summary>
        internal static string STR_CLEAR {
            get {
                return ResourceManager.GetString("STR_CLEAR", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string STR_CLOSE {
            get {
                return ResourceManager.GetString("STR_CLOSE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string STR_ERROR {
            get {
                return ResourceManager.GetString("STR_ERROR", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Unable to create profile directory..
        /// </summary>
        internal static string STR_ERROR_CANNOT_CREATE_DIRECTORY {
            get {
                return ResourceManager.GetString("STR_ERROR_CANNOT_CREATE_DIRECTORY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Unable to create profile file..
        /// </summary>
        internal static string STR_ERROR_CANNOT_CREATE_STREAM {
            get {
                return ResourceManager.GetString("STR_ERROR_CANNOT_CREATE_STREAM", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Unable to save screenshot..
        /// </summary>
        internal static string STR_ERROR_CANNOT_SAVE_SCREENSHOT {
            get {
                return ResourceManager.GetString("STR_ERROR_CANNOT_SAVE_SCREENSHOT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Unable to start trace..
        /// </summary>
        internal static string STR_ERROR_UNABLE_START_TRACE {
            get {
                return ResourceManager.GetString("STR_ERROR_UNABLE_START_TRACE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to File name already Exists..
        /// </summary>
        internal static string STR_FILE_NAME_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("STR_FILE_NAME_ALREADY_EXISTS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to File name cannot be empty..
        /// </summary>
        internal static string STR_FILE_NAME_EMPTY {
            get {
                return ResourceManager.GetString("STR_FILE_NAME_EMPTY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Find.
        /// </summary>
        internal static string STR_FIND {
            get {
                return ResourceManager.GetString("STR_FIND", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Folder name cannot be empty..
        /// </summary>
        internal static string STR_FOLDER_NAME_EMPTY {
            get {
                return ResourceManager.GetString("STR_FOLDER_NAME_EMPTY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Go.
        /// </summary>
        internal static string STR_GO {
            get {
                return ResourceManager.GetString("STR_GO", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Import File.
        /// </summary>
        internal static string STR_IMPORT {
            get {
                return ResourceManager.GetString("STR_IMPORT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Import Folder.
        /// </summary>
        internal static string STR_IMPORT_FOLDER {
            get {
                return ResourceManager.GetString("STR_IMPORT_FOLDER", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Click here to import trace folder.
        /// </summary>
        internal static string STR_IMPORT_FOLDER_TT {
            get {
                return ResourceManager.GetString("STR_IMPORT_FOLDER_TT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Import ZIP File.
        /// </summary>
        internal static string STR_IMPORT_ZIP_FILE {
            get {
                return ResourceManager.GetString("STR_IMPORT_ZIP_FILE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Click here to import trace ZIP file.
        /// </summary>
        internal static string STR_IMPORT_ZIP_FILE_TT {
            get {
                return ResourceManager.GetString("STR_IMPORT_ZIP_FILE_TT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        internal static string STR_METHOD {
            get {
                return ResourceManager.GetString("STR_METHOD", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Network Traffic Trace.
        /// </summary>
        internal static string STR_NETWORK_TRAFFIC_TRACE {
            get {
                return ResourceManager.GetString("STR_NETWORK_TRAFFIC_TRACE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        internal static string STR_NEXT {
            get {
                return ResourceManager.GetString("STR_NEXT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Open Log File Location.
        /// </summary>
        internal static string STR_OPEN_LOCATION {
            get {
                return ResourceManager.GetString("STR_OPEN_LOCATION", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Previous.
        /// </summary>
        internal static string STR_PREVIOUS {
            get {
                return ResourceManager.GetString("STR_PREVIOUS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request Body.
        /// </summary>
        internal static string STR_REQUEST_BODY {
            get {
                return ResourceManager.GetString("STR_REQUEST_BODY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request Cookies.
        /// </summary>
        internal static string STR_REQUEST_COOKIES {
            get {
                return ResourceManager.GetString("STR_REQUEST_COOKIES", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request Headers.
        /// </summary>
        internal static string STR_REQUEST_HEADERS {
            get {
                return ResourceManager.GetString("STR_REQUEST_HEADERS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request Sent.
        /// </summary>
        internal static string STR_REQUEST_TIME {
            get {
                return ResourceManager.GetString("STR_REQUEST_TIME", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Request Type.
        /// </summary>
        internal static string STR_REQUEST_TYPE {
            get {
                return ResourceManager.GetString("STR_REQUEST_TYPE", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Response Body.
        /// </summary>
        internal static string STR_RESPONSE_BODY {
            get {
                return ResourceManager.GetString("STR_RESPONSE_BODY", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Response Cookies.
        /// </summary>
        internal static string STR_RESPONSE_COOKIES {
            get {
                return ResourceManager.GetString("STR_RESPONSE_COOKIES", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Response Headers.
        /// </summary>
        internal static string STR_RESPONSE_HEADERS {
            get {
                return ResourceManager.GetString("STR_RESPONSE_HEADERS", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Response Received.
        /// </summary>
        internal static string STR_RESPONSE_TIME {
            get {
                return ResourceManager.GetString("STR_RESPONSE_TIME", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Result.
        /// </summary>
        internal static string STR_RESULT {
            get {
                return ResourceManager.GetString("STR_RESULT", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Show Times.
        /// </summary>
        internal static string STR_SHOW_TIMES {
            get {
                return ResourceManager.GetString("STR_SHOW_TIMES", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Smart View Traffic.
        /// </summary>
        internal static string STR_SMART_VIEW_TRAFFIC {
            get {
                return ResourceManager.GetString("STR_SMART_VIEW_TRAFFIC", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Start Capturing.
        /// </summary>
        internal static string STR_START_CAPTURING {
            get {
                return ResourceManager.GetString("STR_START_CAPTURING", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Stop Capturing.
        /// </summary>
        internal static string STR_STOP_CAPTURING {
            get {
                return ResourceManager.GetString("STR_STOP_CAPTURING", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Time Span.
        /// </summary>
        internal static string STR_TIME_SPAN {
            get {
                return ResourceManager.GetString("STR_TIME_SPAN", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to URL.
        /// </summary>
        internal static string STR_URL {
            get {
                return ResourceManager.GetString("STR_URL", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to View in Notepad.
        /// </summary>
        internal static string STR_VIEW_IN_NOTEPAD {
            get {
                return ResourceManager.GetString("STR_VIEW_IN_NOTEPAD", resourceCulture);
            }
        }
    }
}
