/*
 * Saves and loads repository items (filters, sub-dimension sets and queries) as files through
 * GenericStorage. Each item is wrapped in a SmartQueryDataStorage envelope: the payload is
 * serialized into Data, and the envelope, which also records server, application, cube, dimension
 * and caption, is serialized again and written as a string. Import reads the envelope, checks that
 * its source matches the current connection, and rebuilds the payload. Export picks a free display
 * name by scanning the stored items of the same type and adding a "(n)" index. MdxStorage builds
 * XML requests for a Smart View connection and sends them once a session is open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using SmartQuery;

namespace Repository
{
    /// <summary>
    /// Plain holder for the five name parts: server, application, cube, schema and item name.
    /// </summary>
    public class ID
    {
        public string ServerName, AppName, CubeName, Schema, Name;
        public ID(string server, string app, string cube, string schema, string name)
        {
            ServerName = server; AppName = app; CubeName = cube; Schema = schema; Name = name;
        }
    }

    /// <summary>
    /// Envelope written for every repository item; Data holds the serialized payload and the other
    /// fields say where it came from.
    /// </summary>
    public class SmartQueryDataStorage
    {
        internal const string STR_NAME_STRING = "Name";
        /// <summary>
        /// Upper limit on the trimmed length that SetProperties accepts for a new name.
        /// </summary>
        internal const int MAX_NAME_LENGTH = 80;

        public string ServerName;
        public string AppName;
        public string CubeName;
        public string Dimension;
        public string Caption;
        public String Data;

        /// <summary>
        /// File extensions that GetFileExtension maps from the three storable payload types.
        /// </summary>
        public const string FILE_EXT_FILTER = "osqf";
        public const string FILE_EXT_DIM = "osqx";
        public const string FILE_EXT_QUERY = "osqt";

        public SmartQueryDataStorage()
        {
        }

        /// <summary>
        /// Records the connection's server, application and cube, plus the dimension; FromString
        /// later compares these with the importing connection.
        /// </summary>
        public SmartQueryDataStorage(Oracle.SmartView.Interop.SVRC.Connection conn, string dimensionName)
        {
            ServerName = conn.Server;
            AppName = conn.application;
            CubeName = conn.Cube;
            Dimension = dimensionName;
        }

        /// <summary>
        /// Compares exact types, so a subclass of a listed type gets null and is treated as
        /// unsupported by the callers.
        /// </summary>
        static string GetFileExtension(Type type)
        {
            if (type == typeof(SetOperations.SelectionModule))
                return FILE_EXT_FILTER;
            if (type == typeof(SetOperations.DimensionTopSetDefinition))
                return FILE_EXT_DIM;
            if (type == typeof(SmartQuery.Query))
                return FILE_EXT_QUERY;
            return null;
        }

        /// <summary>
        /// Returns false when the type has no extension or has no string Name property, true when
        /// the user cancels, and otherwise the result of the write.
        /// </summary>
        internal bool ExportToFile(object obj)
        {
            bool result = false;
            
            string strFileExtFromType = GetFileExtension(obj.GetType());
            if (!string.IsNullOrEmpty(strFileExtFromType))
            {
                // The payload's Name property is found by reflection and must be a string; its
                // current value fills the dialog.
                PropertyInfo pi = obj.GetType().GetProperty(STR_NAME_STRING);
                if (null != pi && pi.PropertyType == typeof(string))
                {
                    FormRepositoryItem formRepositoryItem = new FormRepositoryItem(pi.GetValue(obj, null).ToString(), string.Empty);
                    if (System.Windows.Forms.DialogResult.OK == formRepositoryItem.ShowDialog())
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        // possibly update unique index
                        pi.SetValue(obj, GetNameDecorated(formRepositoryItem.ItemName, obj), null);
                        // The caption goes on this envelope, which ToString then serializes around
                        // the payload.
                        this.Caption = formRepositoryItem.ItemDescription;

                        // A fresh GUID file name means each export creates a new item rather than
                        // replacing one.
                        GenericStorage genericStorage = new GenericStorage(Guid.NewGuid()+ "." + strFileExtFromType, typeof(string));
                        result = genericStorage.WriteString(ToString(obj, this));

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }
                    else
                        result = true; // pretend it was OK since it was canceled
                }
                else
                    SmartQuery.Extension.TraceErrorInSmartView("Export to repository failed: bad data type");
            }
            else
                SmartQuery.Extension.TraceErrorInSmartView("Export to repository failed: bad filename extension");

            return result;
        }

        /// <summary>
        /// Throws for a type without an extension, shows a message when the repository has no files
        /// of that type, and returns null if the user cancels the file choice or FromString rejects
        /// the item.
        /// </summary>
        internal object ImportFromFile(Oracle.SmartView.Interop.SVRC.Connection conn, string dimension, Type type)
        {
            object result = null;
            GenericStorage gsd = new GenericStorage(null, type);
            string strFileExt = GetFileExtension(type);
            if (string.IsNullOrEmpty(strFileExt))
                throw new ApplicationException("Unsupported import type.");

            string[] files = gsd.GetFiles(strFileExt);
            if (files.Length > 0)
            {
                if (gsd.SelectFile(files))
                {   // OK
                    string str = gsd.ReadString();
                    // showMismatch is true, so a schema or type mismatch is reported to the user
                    // and null is returned.
                    result = FromString(str, conn, dimension, type, true);
                }
            }
            else
                CommonUtils.MessageBoxCultured.Show(SmartQuery.Properties.Resources.STR_ERR_EMPTY_REPOSITORY
                    , SmartQuery.Properties.Resources.STR_ERR
                    , System.Windows.Forms.MessageBoxButtons.OK
                    , System.Windows.Forms.MessageBoxIcon.Hand);

            return result;
        }

        /// <summary>
        /// Builds a SmartQueryInfo XML element with one SmartQuery child per stored query, carrying
        /// the name, description, server, application and cube as attributes and the executable
        /// query as inner text. Returns an empty string when there are no query files.
        /// </summary>
        internal string ImportQueryInfoFromFile()
        {
            string result = string.Empty;

            Type type = typeof(SmartQuery.Query);
            GenericStorage gsd = new GenericStorage(null, type);
            string strFileExt = GetFileExtension(type);
            if (string.IsNullOrEmpty(strFileExt))
             {
                return result;
             }
            string[] files = gsd.GetFiles(strFileExt);
            if (files.Length == 0)
            {
                return result;
            }

			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			System.Xml.XmlNode node = xmlDoc.CreateElement("SmartQueryInfo");
			xmlDoc.AppendChild(node);

			// Each file is handled on its own: a file that fails to load or to produce its query
			// is skipped, so the result may be an empty SmartQueryInfo element.
			foreach (string strFile in files)
			{
				SmartQueryDataStorage repository;
                try
                {
                    object obj = this.GetQueryObjectFromFiles(strFile, type, out repository);
                    if (null != obj)
                    {
                        SmartQuery.Query cq = (SmartQuery.Query)obj;
                        string strMdxQuery = cq.GetExecutable(true);

                        System.Xml.XmlNode xnSingleQuery = xmlDoc.CreateElement("SmartQuery");

                        System.Xml.XmlAttribute xa = xmlDoc.CreateAttribute(STR_NAME_STRING);
                        xa.Value = cq.Name;
                        xnSingleQuery.Attributes.Append(xa);

                        xa = xmlDoc.CreateAttribute("Desc");
                        xa.Value = repository.Caption;
                        xnSingleQuery.Attributes.Append(xa);

                        xa = xmlDoc.CreateAttribute("Server");
                        xa.Value = repository.ServerName;
                        xnSingleQuery.Attributes.Append(xa);

                        xa = xmlDoc.CreateAttribute("App");
                        xa.Value = repository.AppName;
                        xnSingleQuery.Attributes.Append(xa);

                        xa = xmlDoc.CreateAttribute("Cube");
                        xa.Value = repository.CubeName;
                        xnSingleQuery.Attributes.Append(xa);

                        xnSingleQuery.InnerText = strMdxQuery;

                        node.AppendChild(xnSingleQuery);
                    }
                }
                catch (Exception) 
                {
                    // repository does not support export
                }
			}

			// The element's outer XML is returned; the document is used only to create the nodes.
			result = node.OuterXml;
			return result;
        }

        /// <summary>
        /// Returns the rebuilt payload, or null on any failure. The envelope can still be set when
        /// its Data fails to parse into type t.
        /// </summary>
        private object GetQueryObjectFromFiles(string strFileName, Type t, out SmartQueryDataStorage objRepository)
        {
            object result = null;
            objRepository = null;
            try
            {
                GenericStorage gsdQuery = new GenericStorage(strFileName, typeof(SmartQueryDataStorage));
                object objQuery = BasicModel.FromString(gsdQuery.ReadString(), typeof(SmartQueryDataStorage));
                if (null != objQuery)
                {
                    objRepository = (SmartQueryDataStorage)objQuery;
                    result = BasicModel.FromString(objRepository.Data, t);
                }
            }
            catch (Exception) 
            { 
                // incorrect parsing or problem instantiating class.
            }
            return result;
        }


        // returns name decorated with index, such as "intiialName (1)" 
        internal string GetNameDecorated(string initialName, object obj)
        {
            int decoration = 0;
            string result = initialName;

            string strFileExt = GetFileExtension(obj.GetType());
            if (!string.IsNullOrEmpty(strFileExt))
            {
                bool exactMatch = false;

                // The pattern matches the name followed by a parenthesised number, ignoring case
                // and surrounding spaces; group 1 is the number.
                string strRegExpr = SetOperations.SetContainerWithSelectableBaseMembers.GetRegExpPattern_Naming(initialName);

                GenericStorage gsd = new GenericStorage(null, obj.GetType());
                foreach (string s in gsd.GetFiles(strFileExt))
                {
                    try
                    {
                        string nameOfStoredData;
                        SmartQueryDataStorage rep;
                        if (FromFile(s, obj.GetType(), out rep, out nameOfStoredData))
                        {
                            if (string.IsNullOrEmpty(nameOfStoredData))
                                continue;
                            // A stored name equal to the requested one, ignoring case, is only
                            // noted and does not raise the index.
                            if (nameOfStoredData.Equals(initialName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                exactMatch = true;
                                continue;
                            }

                            System.Text.RegularExpressions.Match mLocal = System.Text.RegularExpressions.Regex.Match(nameOfStoredData, strRegExpr, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            if (mLocal.Success && mLocal.Groups[1].Success)
                            {
                                // A number too large for int throws here; the catch below then
                                // skips that file.
                                int nTempIndex = int.Parse(mLocal.Groups[1].Value);
                                if (nTempIndex > decoration)
                                    decoration = nTempIndex;
                            }
                        }
                    }
                    catch (Exception) 
                    {
                        // incorrect parsing or type of instance or problem instantiating class.
                    }
                }
                if (decoration == 0)
                {   // no instance of branching on same "intelligent" value
                    if (exactMatch)
                        ++decoration;
                }
                else
                {            // branching was already used on same member at least twice
                    if (!exactMatch)
                        // start over
                        decoration = 0;
                    else
                        ++decoration;
                }
            }

            if (decoration > 0)
                result = string.Format("{0} ({1})", initialName, decoration);

            return result;
        }


        /// <summary>
        /// Serializes the payload into instance.Data (changing the instance) and then serializes
        /// the whole envelope, so the result holds the payload as an escaped string. A null
        /// instance gives an empty string.
        /// </summary>
        internal static string ToString(object payload, SmartQueryDataStorage instance)
        {
            if (instance != null)
            {
                instance.Data = BasicModel.ToString(payload);
                return BasicModel.ToString(instance);
            }
            return string.Empty;
        }

        internal static object FromString(string strSerialized, Oracle.SmartView.Interop.SVRC.Connection conn, string dimension, Type type, bool showMismatch)
        {
            object result = null;

            object o = BasicModel.FromString(strSerialized, typeof(SmartQueryDataStorage));
            if (null != o)
            {
                SmartQueryDataStorage rep = (SmartQueryDataStorage)o;
                // Queries are accepted from any source; every other type needs the same server,
                // application, cube and dimension as the import target.
                if (type == typeof(SmartQuery.Query) || (conn.Server == rep.ServerName && conn.application == rep.AppName && conn.Cube == rep.CubeName && dimension == rep.Dimension))
                {
                    result = BasicModel.FromString(rep.Data, type);
                    // Null here means Data does not deserialize as the requested type.
                    if (null == result)
                    {
                        if (showMismatch)
                           CommonUtils.MessageBoxCultured.Show(SmartQuery.Properties.Resources.STR_ERR_TYPE_MISMATCH
                                , SmartQuery.Properties.Resources.STR_ERR
                                , System.Windows.Forms.MessageBoxButtons.OK
                                , System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    if (showMismatch)
                        CommonUtils.MessageBoxCultured.Show(SmartQuery.Properties.Resources.STR_ERR_SCHEMA_MISMATCH
                                , SmartQuery.Properties.Resources.STR_ERR
                                , System.Windows.Forms.MessageBoxButtons.OK
                                , System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }

            return result;
        }

        /// <summary>
        /// Renames a stored item and optionally replaces its caption, then rewrites the same file.
        /// The name is trimmed and must be 1 to 80 characters; a null description keeps the old
        /// caption, while an empty one clears it. Returns false if the envelope or payload cannot
        /// be read or the payload has no string Name property.
        /// </summary>
        internal static bool SetProperties(string strStorageFileName, string strNewObjectName, string strDescription, Type t)
        {
            bool result = false;

            string strName = string.Empty;
            if (!string.IsNullOrEmpty(strNewObjectName))
                strName = strNewObjectName.Trim();

            if (!string.IsNullOrEmpty(strName) && strName.Length <= MAX_NAME_LENGTH)
            {
                GenericStorage gsd = new GenericStorage(strStorageFileName, typeof(SmartQueryDataStorage));
                object o = BasicModel.FromString(gsd.ReadString(), typeof(SmartQueryDataStorage));
                if (null != o)
                {
                    SmartQueryDataStorage rep = (SmartQueryDataStorage)o;
                    if (strDescription != null)
                        rep.Caption = strDescription;
                    object objQuery = BasicModel.FromString(rep.Data, t);
                    if (null != objQuery)
                    {
                        PropertyInfo pi = objQuery.GetType().GetProperty(STR_NAME_STRING);
                        if (null != pi && pi.PropertyType == typeof(string))
                        {
                            pi.SetValue(objQuery, strName, null);
                            // Both the name and the caption change only in memory until this
                            // write.
                            gsd.WriteString(ToString(objQuery, rep));
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true once both the envelope and the payload deserialize, even if the payload has
        /// no string Name; in that case nameOfStoredData stays empty.
        /// </summary>
        internal static bool FromFile(string strStorageFileName, Type t, out SmartQueryDataStorage objRepository, out String nameOfStoredData) 
        {
            bool result = false;
            nameOfStoredData = string.Empty;
            objRepository = null;

            GenericStorage gc = new GenericStorage(strStorageFileName, typeof(SmartQueryDataStorage));
            object o = BasicModel.FromString(gc.ReadString(), typeof(SmartQueryDataStorage));
            if (null != o)
            {
                objRepository = (SmartQueryDataStorage)o;
                object objQuery = BasicModel.FromString(objRepository.Data, t);
                if (null != objQuery)
                {
                    PropertyInfo pi = objQuery.GetType().GetProperty(STR_NAME_STRING);
                    if (null != pi && pi.PropertyType == typeof(String))
                    {
                        nameOfStoredData = pi.GetValue(objQuery, null).ToString();
                    }
                    result = true;
                }
            }

            return result;
        }

    }

    /// <summary>
    /// Builds Smart View XML requests for one server, application and cube and sends them over an
    /// SVRC connection once that connection has a session.
    /// </summary>
    class MdxStorage
    {
        Oracle.SmartView.Interop.SVRC.ISVConnection2 _conn;
        string _session;
        string _strDataSource;
        /// <summary>
        /// Only this constructor sets up _conn; the cookie overload leaves every field null.
        /// </summary>
        public MdxStorage(string url, string server, string application, string cube)
        {
            _session = null;
            _conn = new Oracle.SmartView.Interop.SVRC.SVConnectionClass();
            _conn.Server = server;
            _conn.App = application;
            _conn.Cube = cube;
            _conn.URL = url;
        }
        public MdxStorage(string cookie)
        {
        }

        public void Create(ID id, string caption, string dimension, object data)
        {
        }
        public void Update(ID id, string caption, string dimension, object data)
        {

        }
        public void Delete(ID id)
        {

        }
        public void Rename(ID id, string newName)
        {

        }
        public bool IsValid(ID id)
        {
            return false;
        }
        public bool Copy(ID source, ID dest, NamingConflictOption option)
        {
            return false;
        }
        public object[] List(string schema, string dimension)
        {
            // Placeholders: {0} the dataSource element, {1} the schema, {2} the dimension; a null
            // schema or dimension becomes an empty string.
            const string strList = "<req_QueryCustomObjs>{0}<type>4</type><schema>{1}</schema><dim>{2}</dim><needDefinition>1</needDefinition></req_QueryCustomObjs>";
            string reply;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(strList,
                DataSource,
                string.IsNullOrEmpty(schema)?string.Empty:schema,
                string.IsNullOrEmpty(dimension)?string.Empty:dimension);
            SendRequest(sb, out reply);
                
            return new object[] { };
        }


        /// <summary>
        /// Built from the connection settings on first use and cached, so later changes to _conn
        /// are not reflected.
        /// </summary>
        string DataSource
        {
            get 
            {
                if (string.IsNullOrEmpty(_strDataSource))
                {
                    _strDataSource = String.Format("<dataSource type=\"essbase\" srv=\"{0}\" app=\"{1}\" cube=\"{2}\" url=\"{3}\" form=\"\" />",
                        _conn.Server, _conn.App, _conn.Cube, _conn.URL);   
                }
                return _strDataSource;
            }
        }
        public bool SendRequest(StringBuilder request, out string response)
        {
            response = string.Empty;
            bool result = false;
            // The request is sent only when IsConnected finds a session; otherwise the response
            // stays empty.
            if (this.IsConnected)
            {
                _conn.SendXMLRequest(true, request.ToString(), out response);
                
            }
            return result;
        }

        public bool IsConnected
        {
            get
            {
                // The provider is asked only while no session is stored; once a session is cached
                // it is reported as connected without a further check.
                if (string.IsNullOrEmpty(_session))
                    if (SmartQuery.DataProviderEss.IsConnected(_conn))
                        _session = _conn.Session;
                return !string.IsNullOrEmpty(_session);
            }
        }

    }


    /// <summary>
    /// Field groups for stored objects: Selection adds a dimension, CustomMeasure a format; Layout
    /// adds nothing.
    /// </summary>
    class Base
    {
        public string Schema, Name, Description, Value;
        public StringCollection Dependencies;
    }

    class Selection : Base
    {
        public string Dimension;
    }

    class CustomMeasure : Selection
    {
        public string Format;
    }

    class Layout : Base
    {
    }
}
