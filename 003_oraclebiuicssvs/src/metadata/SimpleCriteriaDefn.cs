/*
 * Describes simple criteria as a list of columns, an optional set of source criteria, an operator,
 * a sort order and a type, and serializes them for the AMF link. Both stream methods handle the
 * five fields in one fixed, alphabetical order (columns, fromCriteriaSet, op, sortOrder, type)
 * before delegating to CriteriaDefn, and the two orders must stay identical for a round trip to
 * line up. fromCriteriaSet and op carry a ClientVersion of 1.2 and are given the same 1.2 version
 * list on read and on write.
 */
using System;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata
{
    using System.Collections.Generic;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /// <summary>
    /// Generated file
    /// </summary>		
    public class SimpleCriteriaDefn : CriteriaDefn, ISimpleCriteria
    {
        private System.Collections.Generic.List<IColumn> columns;
        /// <summary>
        /// The attribute ties this field to client version 1.2, matching the version list given to
        /// the serializer for it in both stream methods.
        /// </summary>
        [ClientVersion(new double[]{1.2})]
        private System.Collections.Generic.List<ICriteria> fromCriteriaSet;
        [ClientVersion(new double[]{1.2})]
        private System.Nullable<SimpleCriteriaDefn__CriteriaOperator> op;
        private ColumnOrder sortOrder;
        private System.Nullable<SimpleCriteriaDefn__CriteriaType> type;

        public System.Collections.Generic.List<IColumn> Columns
        {
            get { return columns; }
            set { this.columns = value; }
        }

        public System.Collections.Generic.List<ICriteria> FromCriteriaSet
        {
            get { return fromCriteriaSet; }
            set { this.fromCriteriaSet = value; }
        }

        public System.Nullable<SimpleCriteriaDefn__CriteriaOperator> Op
        {
            get { return op; }
            set { this.op = value; }
        }

        public ColumnOrder SortOrder
        {
            get { return sortOrder; }
            set { this.sortOrder = value; }
        }

        public System.Nullable<SimpleCriteriaDefn__CriteriaType> Type
        {
            get { return type; }
            set { this.type = value; }
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            columns = (System.Collections.Generic.List<IColumn>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<IColumn>));
            this.fromCriteriaSet = (System.Collections.Generic.List<ICriteria>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<ICriteria>), new double[]{1.2});
            // Unboxing to a nullable enum turns a null from the stream into an empty Op and a
            // boxed CriteriaOperator into its value; any other boxed type throws
            // InvalidCastException.
            this.op = (System.Nullable<SimpleCriteriaDefn__CriteriaOperator>)CSSerializer.ReadObject(input, new double[]{1.2});
            sortOrder = (ColumnOrder)CSSerializer.ReadObject(input);
            type = (System.Nullable<SimpleCriteriaDefn__CriteriaType>)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, columns);
            // These two writes pass {1.2} exactly as the matching reads do, so keep the version
            // lists equal on both sides.
            CSSerializer.WriteObject(output, fromCriteriaSet, new double[]{1.2});
            CSSerializer.WriteObject(output, op, new double[]{1.2});
            CSSerializer.WriteObject(output, sortOrder);
            CSSerializer.WriteObject(output, type);
            base.WriteExternal(output);
        }

        static SimpleCriteriaDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SimpleCriteriaDefn", "oracle.bi.ui.cs.svs.metadata.SimpleCriteriaDefn");
            // The extra aliases map the server's Column and Criteria names onto the IColumn and
            // ICriteria interfaces used as the element types of columns and fromCriteriaSet.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.Column", "oracle.bi.ui.cs.svs.metadata.IColumn");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.Criteria", "oracle.bi.ui.cs.svs.metadata.ICriteria");
        }
    }
}
