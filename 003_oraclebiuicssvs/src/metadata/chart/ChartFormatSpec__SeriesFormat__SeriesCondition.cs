/*
 * Describes one condition used in series formatting and externalizes it through AMF. It holds
 * three flags, a column id, an expression, a nullable comparison operator, an integer position and
 * a list of values. The three booleans and the int are written raw with WriteBoolean and WriteInt,
 * while the strings, the operator and the list go through CSSerializer. ReadExternal reads the
 * eight values in the same order WriteExternal writes them, then both defer to the base class.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;  
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__SeriesFormat__SeriesCondition : AbstractXMLizable, IExternalizable
    {
        static ChartFormatSpec__SeriesFormat__SeriesCondition()
{
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$SeriesFormat$SeriesCondition", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__SeriesFormat__SeriesCondition");
        }

        private bool bHierarchical;
        public bool BHierarchical
        {
            get { return this.bHierarchical;}
            set { this.bHierarchical = value;}
        }

        private bool bMappedColumn;
        public bool BMappedColumn
        {
            get { return this.bMappedColumn;}
            set { this.bMappedColumn = value;}
        }

        private bool bNumericValue;
        public bool BNumericValue
        {
            get { return this.bNumericValue;}
            set { this.bNumericValue = value;}
        }

        private string columnId;
        public string ColumnId
        {
            get { return this.columnId;}
            set { this.columnId = value;}
        }

        private string expr;
        public string Expr
        {
            get { return this.expr;}
            set { this.expr = value;}
        }

        /// <summary>
        /// A null from ReadObject unboxes to a null operator rather than throwing.
        /// </summary>
        private ChartFormatSpec__SeriesFormat__SeriesCondition__ConditionalOperator? _operator;
        public ChartFormatSpec__SeriesFormat__SeriesCondition__ConditionalOperator? Operator
        {
            get { return this._operator;}
            set { this._operator = value;}
        }

        /// <summary>
        /// Plain int, written with WriteInt, so it is 0 until set or read and is never null.
        /// </summary>
        private int position;
        public int Position
        {
            get { return this.position;}
            set { this.position = value;}
        }

        /// <summary>
        /// Holds untyped values whose element types are whatever CSSerializer decodes. Nothing here
        /// checks them against bNumericValue.
        /// </summary>
        private List<object> valueObjList;
        public List<object> ValueObjList
        {
            get { return this.valueObjList;}
            set { this.valueObjList = value;}
        }

        #region  IExternalizable implementation

        /// <summary>
        /// The three flags come first as raw booleans: bHierarchical, bMappedColumn, then
        /// bNumericValue. Swapping two of them would not fail; it would silently exchange their
        /// values.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) 
        {
                bHierarchical = input.ReadBoolean();
                bMappedColumn = input.ReadBoolean();
                bNumericValue = input.ReadBoolean();
                columnId = (string)CSSerializer.ReadObject(input);
                expr = (string)CSSerializer.ReadObject(input);
                _operator = (ChartFormatSpec__SeriesFormat__SeriesCondition__ConditionalOperator?)CSSerializer.ReadObject(input);
                // Position sits between the operator and the list as a raw int. Reading it any
                // other way would misalign the list and the base data.
                position = input.ReadInt();
                // ReadGenericObject is passed List<object> as the target type, and the result is
                // cast to it. A null result leaves valueObjList null.
                valueObjList = (List<object>)CSSerializer.ReadGenericObject(input, typeof(List<object>));
            base.ReadExternal(input);
        }

        /// <summary>
        /// Mirrors ReadExternal: three raw booleans, two strings, the operator, a raw int, the
        /// list, then the base class.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output) 
        {
                output.WriteBoolean(bHierarchical);
                output.WriteBoolean(bMappedColumn);
                output.WriteBoolean(bNumericValue);
                CSSerializer.WriteObject(output, columnId);
                CSSerializer.WriteObject(output, expr);
                CSSerializer.WriteObject(output, _operator);
                output.WriteInt(position);
                CSSerializer.WriteObject(output, valueObjList);
            base.WriteExternal(output);
        }

        #endregion

    }

}
