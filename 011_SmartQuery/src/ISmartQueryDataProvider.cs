using Oracle.SmartView.Interop.SVRC;

namespace SmartQuery
{
    /// <summary>
    /// Extends ISVDataProvider2, so implementers must satisfy that contract as well as these query
    /// members.
    /// </summary>
    public interface ISmartQueryDataProvider : ISVDataProvider2
    {
        /// <summary>
        /// Assigns the Query object being worked on the data provider.
        /// </summary>
        /// <param name="qry"></param>
        void SetSmartViewQuery(Query qry);

        /// <summary>
        /// Returns the connection context as string, the same string that is passed off to us by the add-ins on execution of SendMDXEx.
        /// Sample connection context string.
        ///<sv_provider>Ora EPMPLAN</sv_provider>
        ///<node type = "datasource">
        ///   <property name = "type" value="supplier" />
        ///   <property name = "database" value="Vision" />
        ///   <property name = "source" value="VISION_app2@VISION_domain3" />
        ///</node>
        ///<node type="catalog">
        ///   <property name="catalog" value="Vision" />
        ///</node>
        ///<node type="cube">
        ///  <property name = "cube" value="Sample.Basic" />
        ///</node>
        /// </summary>
        string ConnectionContext { get; set; }
        /// <summary>
        /// Get Link XML to be stored in the Workbook
        /// </summary>
        /// <param name="strQueryID"></param>
        /// <param name="strGridXML"></param>
        /// <returns></returns>
        string GetLinkXML(string strQueryID, string strGridXML);
        /// <summary>
        /// Executes MDX using the provided connection
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="query"></param>
        /// <param name="fIgnoreExceptions"></param>
        /// <param name="fNeedData"></param>
        /// <param name="aliasTableName"></param>
        /// <returns></returns>
        string SendMDX(ISVConnection2 connection, string query, bool fIgnoreExceptions, bool fNeedData, string aliasTableName);
        /// <summary>
        /// Executes the MDX expression for Smart View wih the passed on Query from MDX Parser
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fExecuteQuery"></param>
        /// <returns></returns>
        string ExecuteMdxForSmartView(Query query, bool fExecuteQuery);
        /// <summary>
        /// Says if the show PoV toolbar in expended in the Smart Query Navigation Page
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        bool ShowPovToolbar(Query query);
    }
}
