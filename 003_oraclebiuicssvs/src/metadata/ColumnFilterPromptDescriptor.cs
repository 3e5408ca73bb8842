/*
 * Wraps a column filter prompt definition and answers questions about it: which SQL its formula
 * carries, whether it is hierarchical, and which values a saved filter selects for it. The formula
 * is either a single SQL or hierarchical expression, or a column expression that holds a list of
 * formulas tagged by use. In that list the MEASURE entry gives the SQL for the prompt choices and
 * the DISPLAY entry gives the SQL that is shown. GetPromptSelectedValues drives the private
 * section. It locates the filter node for this prompt by subject area, walks nested logical
 * expressions depth-first, and matches a list or comparison node against the prompt's formulas. It
 * then gathers the literal values found under that node.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.filter;
using oracle.bi.ui.cs.svs.metadata.prompt;


namespace oracle.bi.ui.cs.svs.metadata
{
    /// <summary>
    /// Descriptor class for column filter prompts.
    /// </summary>  
    public class ColumnFilterPromptDescriptor: PromptDescriptor, IColumnFilterPromptDescriptor
    {
        /// <summary>
        /// The definition is handed to the base class. GetColumnFilterPromptDefn casts it back from
        /// the inherited promptDefn field, and every accessor below reads the definition through
        /// that cast.
        /// </summary>
        public ColumnFilterPromptDescriptor(ColumnFilterPromptDefn cMd)
            :base(cMd)
        {
        }
        #region accessors

        public ColumnFilterPromptDefn GetColumnFilterPromptDefn()
        {
            return (ColumnFilterPromptDefn)promptDefn;
        }

        public ConstrainPromptDefn GetConstrainPrompt()
        {
            return GetColumnFilterPromptDefn().ConstrainPrompt;
        }

        public ColumnFormula GetFormula()
        {
            return GetColumnFilterPromptDefn().Formula;
        }

        public PromptDefaultValuesDefn GetPromptDefaultValues()
        {
            return GetColumnFilterPromptDefn().PromptDefaultValues;
        }

        public PromptOperatorDefn GetPromptOperator()
        {
            return GetColumnFilterPromptDefn().PromptOperator;
        }

        public PromptSourceDefn getPromptSource()
        {
            return GetColumnFilterPromptDefn().PromptSource;
        }

        public PromptUIControlDefn GetPromptUIControl()
        {
            return GetColumnFilterPromptDefn().PromptUIControl;
        }

        public List<PromptVariableDefn> GetSetPromptVariables()
        {
            return GetColumnFilterPromptDefn().SetPromptVariables;
        }

        /// <summary>
        /// get SQLExpression string from formula, both cases are checked 
        /// </summary>
        /// <returns></returns>
        public string GetColumnFormulaSql()
        {
            // Only a top-level SQLExpression or HierarchicalColumnExpr yields a string here. For a
            // ColumnExpression formula this returns null, and its SQL is read through
            // GetCodeFormulaSql or GetDisplayFormulaSql instead.
            ColumnFormula cFormula = GetFormula();
            if (cFormula != null &&
                cFormula.Expr != null)
            {
                Expression expr = cFormula.Expr;
                if (expr != null && expr is SQLExpression)
                {
                    SQLExpression sExpr = (SQLExpression)expr;
                    return sExpr.Sql;
                }
                else if (expr != null && expr is HierarchicalColumnExpr)
                {
                    HierarchicalColumnExpr hExpr = (HierarchicalColumnExpr)expr;
                    // For a hierarchical column the text comes from its Columnformula property
                    // rather than from an Sql property.
                    return hExpr.Columnformula;
                }
            }
            return null;
        }

        /// <summary>
        /// get formula use value regardless if formula code is sql expression or column expression
        /// formula in section "FORMULA" takes priority, "FORMULA" usually is same as formula in "CODE" section
        /// </summary>
        /// <returns></returns>
        public ColumnFormula__FormulaUse? GetFormulaUse()
        {
            // The use set on the top-level formula wins. Only when it is unset is the use stored
            // on the ColumnExpression consulted, and null comes back when neither is set.
            ColumnFormula__FormulaUse? formulaUse = GetFormula().FormulaUse;
            if (formulaUse == null)
            {
                ColumnExpression cExpr = GetColumnExpression();
                if (cExpr != null)
                {
                    formulaUse = cExpr.FormulaUse;
                }
            }
            return formulaUse;
        }

        /// <summary>
        /// get sql expression formula for "Code" , in code section it is a column expression, expression
        /// is a list of expression and not only one, loop through all expressions and only get the sql
        /// expression with "MEASURE" formula use, this is the formula for prompt choices
        /// </summary>
        /// <returns></returns>
        public string GetCodeFormulaSql()
        {
            // Returns the SQL of the first MEASURE entry whose expression is a SQLExpression. A
            // MEASURE entry of another expression type is passed over and the scan goes on. Null
            // comes back when no entry qualifies or the formula is not a column expression.
            // MatchPromptExpression treats this value as the formula a matching filter node must
            // carry.
            ColumnExpression cExpr = GetColumnExpression();
            if (cExpr != null &&
                cExpr.ColumnFormulaList != null &&
                cExpr.ColumnFormulaList.Count > 0)
            {
                foreach (ColumnFormula cFormula in cExpr.ColumnFormulaList)
                {
                    ColumnFormula__FormulaUse? formulaUse = cFormula.FormulaUse;
                    if (formulaUse ==  ColumnFormula__FormulaUse.MEASURE && 
                        cFormula.Expr != null &&
                        cFormula.Expr is SQLExpression)
                    {
                        SQLExpression sExpr = (SQLExpression)cFormula.Expr;
                        return sExpr.Sql;
                    }
                }
            }            
            return null;
        }

        /// <summary>
        /// get SQLExpression string for display formula, display formula is the sql in one of
        /// the formulas also used at the page level
        /// </summary>
        /// <returns></returns>
        public string GetDisplayFormulaSql()
        {
            // Same scan as GetCodeFormulaSql, but for the DISPLAY entry. Unlike
            // GetPromptSQLExpressionFormula, a DISPLAY entry that is not SQL is skipped and the
            // scan continues.
            ColumnExpression cExpr = GetColumnExpression();
            if (cExpr != null &&
                cExpr.ColumnFormulaList != null &&
                cExpr.ColumnFormulaList.Count > 0)
            {
                foreach (ColumnFormula cFormula in cExpr.ColumnFormulaList)
                {
                    ColumnFormula__FormulaUse? formulaUse = cFormula.FormulaUse;
                    if (formulaUse == ColumnFormula__FormulaUse.DISPLAY &&
                        cFormula.Expr != null &&
                        cFormula.Expr is SQLExpression)
                    {
                        SQLExpression sExpr = (SQLExpression)cFormula.Expr;
                        return sExpr.Sql;
                    }
                }
            }            
            return null;
        }

        /// <summary>
        /// passed over a filter expression, it needs to find a filter expression that matches this prompt descriptor
        /// then returns a list of selected prompt values
        /// </summary>
        /// <param name="filterDefn"></param>
        /// <returns></returns>
        public List<object> GetPromptSelectedValues(FilterDefn filterDefn)
        {
            // Null comes back when the filter is null, when no node matches this prompt, or when
            // the matching node holds no literal values, so callers never receive an empty list.
            if (filterDefn != null)
            {
                Expression expr = GetPromptInFilterExpression(filterDefn);
                if (expr != null)
                {
                    return GetFilterValues(expr);
                }
            }
            return null;
        }

        
        public bool IsHierarchicalPrompt()
        {
            // Only the top-level formula expression is checked, so a ColumnExpression or
            // SQLExpression formula gives false.
            ColumnFormula cFormula = GetFormula();
            if (cFormula != null)
            {
                Expression expr = cFormula.Expr;
                if (expr != null && expr is HierarchicalColumnExpr)
                {
                    return true;
                }
            }
            return false;
        }


        protected ColumnExpression GetColumnExpression()
        {
            // Shared by the formula-use and formula-SQL lookups; returns null unless the prompt's
            // formula expression is a ColumnExpression.
            ColumnFormula cFormula = GetFormula();
            if (cFormula != null && 
                cFormula.Expr != null &&
                cFormula.Expr is ColumnExpression)
            {
                ColumnExpression cExpr = (ColumnExpression)cFormula.Expr;
                return cExpr;
            }
            return null;
        }

        #endregion

        #region private methods 

        /// <summary>
        /// this method goes through tree structure of filter definition, then go down to the filter 
        /// expression node where filter subjectare matches the criteria subject area and column formula 
        /// matches prompt formula, also the fitler has to have an operator with selcted prompt operator
        /// </summary>
        /// <param name="filterDefn"></param>
        /// <returns></returns>
        private Expression GetPromptInFilterExpression(FilterDefn filterDefn)
        {
            if (filterDefn == null)
            {
                return null;
            }

            // Both the prompt definition and its subject area must be present; otherwise nothing
            // can be matched and null comes back.
            ColumnFilterPromptDefn cPDefn = GetColumnFilterPromptDefn();
            if (cPDefn == null)
            {
                return null;
            }
            
            Expression expr = filterDefn.Expression;
            Expression cFEpxr = cPDefn.Formula.Expr;
            string filterSA = cPDefn.SubjectArea;
            if (filterSA == null)
            {
                return null;
            }
            string primarySA = null;
            // With a logical root, only the direct children that came from intermediate prompt
            // steps are searched, each under its own primary subject area. The first child that
            // yields a match wins, and children without that flag are ignored.
            if (expr is LogicalExpression)
            {
                LogicalExpression lExpr = (LogicalExpression)expr;
                List<Expression> eList = lExpr.ExprList;
                foreach (Expression e in eList)
                {

                    if (e.AppliedFromIntermediatePromptSteps)
                    {
                        primarySA = e.PromptPrimarySubjectArea;
                        // A prompt-applied child with a missing or different subject area is
                        // skipped, and later children are still examined.
                        if (primarySA == null || (primarySA.CompareTo(filterSA) != 0))
                        {
                            continue;
                        }
 
                        Expression pExpr = GetPromptFilterExpression(e, primarySA);
                        if (pExpr != null)
                        {
                            return pExpr;
                        }
                    }
                }
            }
            else
            {
                // A non-logical root is searched directly under its own primary subject area,
                // without comparing that area to the prompt's subject area.
                primarySA = expr.PromptPrimarySubjectArea;
                return GetPromptFilterExpression(expr, primarySA);
            }
            return null;
        }

        private Expression GetPromptFilterExpression(Expression expr, string subjectArea)
        {
            // Depth-first search: nested logical expressions are descended in list order, and the
            // first leaf that MatchPromptExpression accepts is returned, so a match in an earlier
            // branch hides any later one. Example: for A and (B or C), the order tried is A, B, C.
            if (expr is  LogicalExpression)
            {
                LogicalExpression lExpr = (LogicalExpression)expr;
                List<Expression> eList = lExpr.ExprList;
                foreach (Expression e in eList)
                {
                    if (e is LogicalExpression)
                    {
                        Expression ex = GetPromptFilterExpression(e, subjectArea);
                        if (ex != null)
                        {
                            return ex;
                        }
                    }
                    else if (MatchPromptExpression(e, subjectArea))
                    {
                        return e;
                    }
                }
            }
            else if (MatchPromptExpression(expr, subjectArea))
            {
                return expr;
            }

            return null;
        }

        private List<object> GetFilterValues(Expression expr)
        {
            // Only list and comparison nodes carry values; any other node yields null.
            List<Expression> eList = null;
            List<object> arr = null;
            if (expr is ListExpression)
            {
                eList = ((ListExpression)expr).ExprList;
            }
            else if (expr is ComparisonExpression)
            {
                eList = ((ComparisonExpression)expr).ExprList;
            }

            if (eList != null && eList.Count > 0)
            {
                foreach (Expression e in eList)
                {
                    // Only literal ValueExpression children are collected, in list order, and the
                    // column or SQL expression child naming the filtered column is skipped. The
                    // list is created on the first value, so a node with no literals returns null.
                    if (e is ValueExpression)
                    {
                        if (arr == null)
                        {
                            arr = new List<object>();
                        }
                        object value = ((ValueExpression)e).Value;
                        arr.Add(value);
                    }
                }
            }
            return arr;
        }

        private string GetPromptSQLExpressionFormula()
        {
            // Gives the SQL a filter node is compared with when the prompt has no MEASURE formula.
            // That is the prompt's own SQL, or for a column expression the first DISPLAY entry's
            // SQL.
            string formula = null;
            ColumnFilterPromptDefn cPDefn = GetColumnFilterPromptDefn();
            Expression cFEpxr = cPDefn.Formula.Expr;
            if (cFEpxr is SQLExpression)
            {
                formula = ((SQLExpression)cFEpxr).Sql;
            }
            else if (cFEpxr is ColumnExpression)
            {
                List<ColumnFormula> colFList = ((ColumnExpression)cFEpxr).ColumnFormulaList;
                foreach (ColumnFormula colF in colFList)
                {
                    ColumnFormula__FormulaUse? formulaUse = colF.FormulaUse;
                    if (formulaUse == ColumnFormula__FormulaUse.DISPLAY)
                    {
                        // The scan stops at the first DISPLAY entry either way, so if that entry
                        // is not SQL the result is null, even when a later DISPLAY entry is SQL.
                        if (!(colF.Expr is SQLExpression))
                        {
                            break;
                        }
                        formula = ((SQLExpression)colF.Expr).Sql;
                        break;
                    }

                }
            }
            return formula;
        }

        private bool MatchPromptExpression(Expression expr, string sa)
        {
            bool matched = false;
            if (expr == null)
            {
                return false;
            }
            ColumnFilterPromptDefn cPDefn = GetColumnFilterPromptDefn();
            Expression cFExpr = cPDefn.Formula.Expr;
            string filterSA = cPDefn.SubjectArea;


            // There are two ways to match. When the prompt has a MEASURE choice formula, the
            // node's ColumnExpression children are compared against it. Otherwise the node's first
            // SQLExpression child is compared against the prompt's SQL or DISPLAY formula.
            string selectedFormula = GetPromptSQLExpressionFormula();
            string expectResultFormula = GetCodeFormulaSql();
            string pExprFormula = null;   // SQL expression
            string pExprFormula2 = null;   // Column expression

            List<Expression> eList = null;
            if (expr is ListExpression)
            {
                eList = ((ListExpression)expr).ExprList;
            }
            else if (expr is ComparisonExpression)
            {
                eList = ((ComparisonExpression)expr).ExprList;
            }

            if (eList != null && eList.Count > 0)
            {
                // This branch runs whenever a MEASURE formula exists, so the SQL-child comparison
                // below is never tried for such prompts.
                if (eList != null && expectResultFormula != null)
                {
                    foreach (Expression e in eList)
                    {
                        if (!(e is ColumnExpression))
                        {
                            continue;
                        }
                        ColumnExpression cExpr = e as ColumnExpression;
                        List<ColumnFormula> lCF = cExpr.ColumnFormulaList;

                        // A ColumnExpression child with no formulas ends the match as false at
                        // once, even if another child would have matched.
                        if (lCF == null || lCF.Count == 0)
                        {
                            return false;
                        }

                        // The break leaves only this inner loop, so when several ColumnExpression
                        // children carry a MEASURE SQL formula, the last one is the one compared.
                        foreach (ColumnFormula cf in lCF)
                        {
                            ColumnFormula__FormulaUse? formulaUse = cf.FormulaUse;
                            if (formulaUse == ColumnFormula__FormulaUse.MEASURE &&
                                cf.Expr != null &&
                                cf.Expr is SQLExpression)
                            {
                                pExprFormula2 = ((SQLExpression)cf.Expr).Sql;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    foreach (Expression e in eList)
                    {
                        if (e is SQLExpression)
                        {
                            pExprFormula = ((SQLExpression)e).Sql;
                            break;
                        }
                    }
                }
            }

            // The node's SQL is compared as given first, then with the subject area and a dot
            // prefixed. For example, sa "A" and node SQL "T.C" give "A.T.C", which matches a
            // prompt formula written with its subject area.
            if (pExprFormula != null && selectedFormula != null)
            {

                if (selectedFormula.CompareTo(pExprFormula) == 0)
                {
                    return true;
                }

                string pExprFormula4Prompt = sa + "." + pExprFormula;

                if (selectedFormula.CompareTo(pExprFormula4Prompt) == 0)
                {
                    return true;
                }
            }
            else if (pExprFormula2 != null)
            {
                // expectResultFormula is non-null here, because pExprFormula2 is only set inside
                // the branch that requires it.
                if (expectResultFormula.CompareTo(pExprFormula2) == 0)
                {
                    return true;
                }
            }
            
            return matched;
        }
        #endregion


    }

}
