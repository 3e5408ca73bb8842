/*
 * Reads and edits the root expression of a filter definition: GetExpressionList gives the children
 * of a logical, list, comparison or rank root, and the other two methods scan those children for
 * ones flagged as applied from intermediate prompt steps, removing or collecting them.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.metadata.filter;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class FilterDescriptor : MetadataDescriptor, IFilterDescriptor
    {

        //Constructor
        public FilterDescriptor(FilterDefn md) : base(md)
        {
        }
        // return the filterDefn
        public FilterDefn GetFilterDefn()
        {
            return (FilterDefn)GetMetadataObjDefn();
        }
        public void RemoveIntermediatePromptSteps()
        {
            List<Expression> exprList = GetExpressionList();
            if (exprList == null || exprList.Count == 0)
                return;
            FilterDefn fd = GetFilterDefn();

            // Walks backwards so that removing an item does not shift the indexes still to be
            // visited.
            for (int i = exprList.Count - 1; i >= 0; i--)
            {
                Expression expr = exprList[i];
                if (expr.AppliedFromIntermediatePromptSteps)
                    exprList.Remove(expr);

            }
            // A logical root left with one child is replaced by that child; for example, three
            // children with two flagged leave one, which becomes fd.Expression. If no children are
            // left, the empty logical root is kept.
            if (fd.Expression is LogicalExpression && exprList != null && exprList.Count == 1){
                fd.Expression = exprList[0];
            }
        }
        // get the Expression list from intermediate prompt steps
        public List<Expression> GetExpressionListFromPromptSteps()
        {
            List<Expression> exprList = GetExpressionList();
            if (exprList == null || exprList.Count == 0)
                return null;
            List<Expression> stepsList = null;

            // Backward scan, so the result is in reverse list order; returns null, not an empty
            // list, when nothing is flagged.
            for (int i = exprList.Count - 1; i >= 0; i--)
            {
                Expression expr = exprList[i];
                if (expr.AppliedFromIntermediatePromptSteps) 
                {
                    if (stepsList == null)
                    {
                        stepsList = new List<Expression>();
                    }
                    stepsList.Add(expr);
                }
            }
            return stepsList;
        }
        // get the Expression list
        public List<Expression> GetExpressionList()
        {
            FilterDefn fd = GetFilterDefn();
            List<Expression> exprList = null;
            if(fd.Expression!=null){
                // The types are checked in this order and the first match wins; any other root
                // type, or no root, returns null.
                if (fd.Expression is LogicalExpression)
                {
                    exprList= ((LogicalExpression)fd.Expression).ExprList;
                } else if (fd.Expression is ListExpression)
                {
                    exprList= ((ListExpression)fd.Expression).ExprList;
                } else if (fd.Expression is ComparisonExpression)
                {
                    exprList= ((ComparisonExpression)fd.Expression).ExprList;
                } else if (fd.Expression is RankExpression)
                {
                    exprList= ((RankExpression)fd.Expression).ExprList;
                }      
            }
            return exprList;
        }

    }
}
