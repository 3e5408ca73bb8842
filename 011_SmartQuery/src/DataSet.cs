namespace SmartQuery
{
    using System;

    /// <summary>
    /// Entity, which contains the return data from Essbase
    /// </summary>
    public class DataSet
    {
        /// <summary>
        /// Names of the rows
        /// </summary>
        public Axes Row;

        /// <summary>
        /// Names of the columns
        /// </summary>
        public Axes Column;

        /// <summary>
        /// Attribute value for each selected base dimension... only present when 
        /// duplicate member retrieval with attribute is involved.
        /// </summary>
        public string[] Slicer;

        /// <summary>
        /// Value in Essbase
        /// </summary>
        public string[] _value;
        /// <summary>
        /// Virtual so derived data sets can supply values; it starts empty, not null.
        /// </summary>
        public virtual string[] Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A cell can have more than one status
        /// </summary>
        public string[] DataCellStatus;

        /// <summary>
        /// Constructor
        /// </summary>
        public DataSet()
        {
            // Axes start empty so callers may check Count without a null test.
            Row    = new Axes();
            Column = new Axes();
            _value = new string[0];
        }

    }

}
