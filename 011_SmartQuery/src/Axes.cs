namespace SmartQuery
{
    #region "System Assemblies"
    using System.Collections.Generic;
    using System.Xml.Serialization;
    #endregion "System Assemblies"

    /// <summary>
    /// List of axes returned by a query, one per row or column position.
    /// </summary>
    public class Axes : List<Axis>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Axes()
        {
        }
    }//~ end of Axes class

}
