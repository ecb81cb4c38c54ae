using System;
using System.Windows;
using Antlr.Runtime.Tree;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// This class evaluates string expressions
    /// </summary>
    public class ExpressionEvaluator
    {
        /// <summary>
        /// Evaluates the expression present in commonTree and returns the string which should be set as text of Textobject
        /// </summary>
        /// <param name="element">Clickable Text Object</param>
        /// <param name="commonTree">CommonTree containing Expression</param>
        /// <param name="repository">Run time repository containing GN, SDP, Objids and corresponding values</param>
        /// <param name="errorCode">Error Code</param>
        /// <returns>Evaluated expression</returns>
        public static object Evaluate(FrameworkElement element, CommonTree commonTree, DataLinkRuntimeRepository repository, out EvaluationErrorCode errorCode)
        {
            // Passes false so a missing item is never recorded in the repository's missing item
            // list from this overload.
            return Evaluate(element, commonTree, repository, out errorCode, false);
        }

        /// <summary>
        /// Evaluates the expression present in commonTree and returns the string which should be set as text of Textobject
        /// </summary>
        /// <param name="element">Clickable Text Object</param>
        /// <param name="commonTree">CommonTree containing Expression</param>
        /// <param name="repository">Run time repository containing GN, SDP, Objids and corresponding values</param>
        /// <param name="errorCode">Error Code</param>
        /// <param name="populateMissingItemList">is evaluation of missing item need to be populated in runtime repository</param>
        /// <returns>Evaluated expression</returns>
        public static object Evaluate(FrameworkElement element, CommonTree commonTree, DataLinkRuntimeRepository repository, out EvaluationErrorCode errorCode, bool populateMissingItemList)
        {
            Logger.WriteTrace("ExpressionEvaluator : Evaluate - Entry");
            // NaN is the result when evaluation throws before a value is assigned, so callers get
            // a displayable "no value" instead of null.
            object val = double.NaN;
            errorCode = EvaluationErrorCode.Success;
            try
            {
                // Blank GN value is null here, unlike IsSatisfied which passes an empty string.
                val = EvaluateExpression(element, commonTree, repository, true, ExpressionDataType.Data, null, out errorCode);
                // Value unwrapping and NaN substitution apply only when the item exists and the GN
                // is defined; otherwise the raw visitor result is returned unchanged.
                if (errorCode != EvaluationErrorCode.ItemNotFound && errorCode != EvaluationErrorCode.GNNotDefined)
                {
                    if (val != null && val is Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common.DataItemValue)
                    {
                        // A DataItemValue wrapper is replaced by its DataValue so callers see the
                        // plain value.
                        val = (val as Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common.DataItemValue).DataValue;
                    }
                    // Null and positive or negative infinity both become NaN, so the display shows
                    // one "no value" state for them.
                    if (val == null || val is double && double.IsInfinity((double)val))
                    {
                        val = double.NaN;
                    }
                }
                else if (populateMissingItemList && IsItemMissing(element, errorCode))
                {
                    // The indexer sets the flag, so repeated evaluations of the same element do
                    // not throw on a duplicate key.
                    repository.ItemMissingList[element] = true;
                }
            }
            catch (Exception ex)
            {
                // Failed overrides any code already set by the visitor, and val keeps whatever it
                // held before the exception.
                errorCode = EvaluationErrorCode.Failed;
                Logger.Instance.Debug("ExpressionEvaluator : Evaluate - " + ex.ToString(), ex);
            }
            Logger.WriteTrace("ExpressionEvaluator : Evaluate - Exit");
            return val;
        }

        /// <summary>
        /// This evaluator if to return missing item if item is missning and not rest other else
        /// </summary>
        /// <param name="element">Delayed element</param>
        /// <param name="errorCode">Error code</param>
        /// <returns>true if missning item or else false</returns>
        private static bool IsItemMissing(FrameworkElement element, EvaluationErrorCode errorCode)
        {
            //Filtering only listener delayed components, this assumes all listener delayed components are having item
            return !(element is IManageDelayedData) && errorCode == EvaluationErrorCode.ItemNotFound;
        }

        /// <summary>
        /// Evaluates the expression Present in commonTree and returns true if data is blinking otherwise false
        /// </summary>
        /// <param name="element">Clickable Text Object</param>
        /// <param name="commonTree">CommonTree containing Expression</param>
        /// <param name="repository">Run time repository containing GN, SDP, Objids and corresponding values</param>
        /// <returns>Whether expression is satisfied or not</returns>
        public static bool IsBlinking(FrameworkElement element, CommonTree commonTree, DataLinkRuntimeRepository repository)
        {
            // Passes false so this overload never writes to the missing item list.
            return IsBlinking(element, commonTree, repository, false);
        }

        /// <summary>
        /// Evaluates the expression Present in commonTree and returns true if data is blinking otherwise false
        /// </summary>
        /// <param name="element">Clickable Text Object</param>
        /// <param name="commonTree">CommonTree containing Expression</param>
        /// <param name="repository">Run time repository containing GN, SDP, Objids and corresponding values</param>
        /// <param name="populateItemMissingList">whether item is missing need to be populated in repository</param>
        /// <returns>Whether expression is satisfied or not</returns>
        public static bool IsBlinking(FrameworkElement element, CommonTree commonTree, DataLinkRuntimeRepository repository, bool populateItemMissingList)
        {
            bool blinkCondition = false;
            EvaluationErrorCode errorCode = EvaluationErrorCode.Success;
            try
            {
                // Evaluation flag is false and the data type is BlinkingStatus, so the visitor is
                // asked for blink state rather than a computed value.
                object blink = EvaluateExpression(element, commonTree, repository, false, ExpressionDataType.BlinkingStatus, null, out errorCode);
                // A null result converts to false; a result that Convert cannot turn into a bool
                // throws and is caught below, leaving false.
                blinkCondition = Convert.ToBoolean(blink);

                // This runs after the conversion, so a conversion failure skips recording the
                // missing item.
                if (populateItemMissingList && IsItemMissing(element, errorCode))
                {
                    repository.ItemMissingList[element] = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Debug("ExpressionEvaluator : IsBlinking - " + ex.ToString(), ex);
            }
            return blinkCondition;
        }


        /// <summary>
        /// Evaluates the expression Present in commonTree and returns true if expression is satisfied for the data which is available at run time otherwise false
        /// </summary>
        /// <param name="element">Clickable Text Object</param>
        /// <param name="commonTree">CommonTree containing Expression</param>
        /// <param name="repository">Run time repository containing GN, SDP, Objids and corresponding values</param>
        /// <returns>Whether expression is satisfied or not</returns>
        public static bool IsSatisfied(FrameworkElement element, CommonTree commonTree, DataLinkRuntimeRepository repository)
        {
            // Passes false so this overload never writes to the missing item list.
            return IsSatisfied(element, commonTree, repository, false);
        }

        /// <summary>
        /// Evaluates the expression Present in commonTree and returns true if expression is satisfied for the data which is available at run time otherwise false
        /// </summary>
        /// <param name="element">Clickable Text Object</param>
        /// <param name="commonTree">CommonTree containing Expression</param>
        /// <param name="repository">Run time repository containing GN, SDP, Objids and corresponding values</param>
        /// <param name="populateItemMissingList">whether item is missing need to be populated in repository</param>
        /// <returns>Whether expression is satisfied or not</returns>
        public static bool IsSatisfied(FrameworkElement element, CommonTree commonTree, DataLinkRuntimeRepository repository, bool populateItemMissingList)
        {
            Logger.WriteTrace("ExpressionEvaluator : IsSatisfied - Entry");
            bool expressionSatisfied = false;
            EvaluationErrorCode errorCode = EvaluationErrorCode.Success;
            try
            {
                // An empty string is passed as the blank GN value, unlike the null used for
                // display evaluation.
                object satisfied = EvaluateExpression(element, commonTree, repository, true, ExpressionDataType.Data, string.Empty, out errorCode);
                // A null result converts to false, so an empty expression is never satisfied.
                expressionSatisfied = Convert.ToBoolean(satisfied);
                if (populateItemMissingList && IsItemMissing(element, errorCode))
                {
                    repository.ItemMissingList[element] = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Debug("ExpressionEvaluator : IsSatisfied - " + ex.ToString(), ex);
            }
            Logger.WriteTrace("ExpressionEvaluator : IsSatisfied - Exit");
            return expressionSatisfied;
        }

        #region Private Static Methods

        private static object EvaluateExpression(FrameworkElement element, CommonTree commonTree, DataLinkRuntimeRepository repository, bool isEvaluationNeeded, ExpressionDataType type, object blankGNValue, out EvaluationErrorCode errorCode)
        {
            object returnValue = null;
            errorCode = EvaluationErrorCode.Success;
            // Create returns null for a null expression, and this method then returns null with
            // Success.
            LogicalExpression root = LogicalExpression.Create(commonTree);

            if (root == null)
            {
                // retun null - this will happen if expression is null 
                Logger.Instance.Debug("LogicalExpression.Create returns null, EvaluateExpression Exiting");
                return null;
            }

            // A new visitor is made per call, so Element, flags and Result are never shared
            // between evaluations.
            ExpressionVisitor evaluator = new ExpressionVisitor(repository);
            evaluator.Element = element;
            evaluator.IsEvaluationNeeded = isEvaluationNeeded;
            evaluator.ExpressionDataType = type;
            evaluator.BlankGNValue = blankGNValue;
            // The tree is walked once; Result and ErrorCode are read only after the full
            // traversal.
            root.Accept(evaluator);
            returnValue = evaluator.Result;
            errorCode = evaluator.ErrorCode;
            return returnValue;
        }
        #endregion
    }
}
