/*
 * Pairs an Expression with an optional FormulaUse value and moves both over AMF. WriteExternal
 * writes expr, then formulaUse, then the AbstractXMLizable2 base state, and ReadExternal reads
 * them back in that same order. Unlike the other metadata classes here, the base is
 * AbstractXMLizable2.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model.expression;
namespace oracle.bi.ui.cs.svs.metadata {
    public class ColumnFormula : oracle.bi.ui.cs.fwk.common.AbstractXMLizable2, oracle.bi.ui.cs.fwk.util.IExternalizable {
        private oracle.bi.ui.cs.svs.model.expression.Expression expr;
        /// <summary>
        /// Nullable, so a formula without a use reads back as null; a boxed value of another type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        private System.Nullable<oracle.bi.ui.cs.svs.metadata.ColumnFormula__FormulaUse> formulaUse;
        public oracle.bi.ui.cs.svs.model.expression.Expression Expr { get { return this.expr; } set { this.expr = value; } }
        public System.Nullable<oracle.bi.ui.cs.svs.metadata.ColumnFormula__FormulaUse> FormulaUse { get { return this.formulaUse; } set { this.formulaUse = value; } }
        /// <summary>
        /// Reads expr before formulaUse and then the base, mirroring WriteExternal, because the
        /// stream is positional.
        /// </summary>
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            this.expr = ((oracle.bi.ui.cs.svs.model.expression.Expression)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.formulaUse = ((System.Nullable<oracle.bi.ui.cs.svs.metadata.ColumnFormula__FormulaUse>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            base.ReadExternal(input);
        }
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.expr, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.formulaUse, new System.Double[] {  });
            base.WriteExternal(output);
        }
        /// <summary>
        /// Runs once before first use and registers this type's alias.
        /// </summary>
        static ColumnFormula() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnFormula", "oracle.bi.ui.cs.svs.metadata.ColumnFormula");
        }
    }
}
