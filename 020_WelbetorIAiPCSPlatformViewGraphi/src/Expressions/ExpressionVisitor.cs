/*
 * Evaluates a parsed expression tree for a graphic element against the values held in a
 * DataLinkRuntimeRepository, using the visitor pattern. Each Visit overload computes its node and
 * leaves the value in the shared result field, and the parent reads that field right after calling
 * Accept on a child. expressionDataType is set by function-call nodes and decides which repository
 * table a data item is read from. isEvaluationNeeded switches between full arithmetic and logical
 * evaluation and a lookup-only pass that mainly resolves blinking status. Relational nodes
 * remember their left operand and operator, so a later And/Or with a bare operand can rebuild a
 * comparison against the same left side, including bit-status masks. Lookup failures are reported
 * through ErrorCode and a null result.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// ExpressionVisitor class
    /// </summary>
    public class ExpressionVisitor : LogicalExpressionVisitor
    {
        #region Private Attributes

        /// <summary>
        /// Set only when a blinking-status lookup in the lookup-only pass produces true or false.
        /// Once it is set, later data-item visits in that pass on this instance skip the lookup and
        /// yield null, so the first resolved status is the one binary nodes pass up.
        /// </summary>
        private bool isEvaluated;
        /// <summary>
        /// Raw left operand of the most recent relational or equality node, still wrapped as a
        /// DataItemValue for data items so its ItemID is kept. DoSpecialCaseForAndOrOperation and
        /// DoBitwiseOperationForBitStatus use it as the left side when an And/Or operand has to be
        /// turned into a comparison. It is instance state and carries over between evaluations on
        /// the same visitor.
        /// </summary>
        private object leftAndOrExpression;
        /// <summary>
        /// Operator symbol of that same relational node, recorded alongside leftAndOrExpression.
        /// </summary>
        private string leftAndOrOperand;
        /// <summary>
        /// Source of every data item, initial data, blinking status and GN lookup; each table is
        /// locked only for the duration of its own lookup.
        /// </summary>
        private DataLinkRuntimeRepository dataRepository;
        private object dataItemResult;
        /// <summary>
        /// Operator of the most recent relational node, reused with leftAndOrExpression when a bare
        /// And/Or operand is re-evaluated as a comparison.
        /// </summary>
        private BinaryExpressionType binaryEqualityOperator;
        /// <summary>
        /// Written with ItemNotFound or GNNotDefined by data item lookups; callers may preset it,
        /// and function-call visits may restore the value they saw on entry.
        /// </summary>
        private EvaluationErrorCode errorCode;        
        /// <summary>
        /// Separator between parts of a data item name, read once from the data link configuration
        /// when the type is initialised. ExtractTagFromDataItem cuts at its last occurrence, and
        /// DoBitwiseOperationForBitStatus joins key parts with it.
        /// </summary>
        private static string itemSeparator = 
            DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats,
            DataLinkConstants.ConfigsDataItemSeparator).Data;
        private static char[] doubleQuotes = { '"' };
        #endregion Private Attributes

        #region Protected Attributes
                
        /// <summary>
        /// Shared output slot: every Visit overload writes its value here and the caller reads it
        /// immediately after Accept, before visiting another child overwrites it. Null means no
        /// value, and binary and unary nodes propagate it.
        /// </summary>
        protected object result;
        /// <summary>
        /// Passed to HasBindingValue so GN names resolve in the context of this element.
        /// </summary>
        protected FrameworkElement element;
        /// <summary>
        /// Chooses the repository table for data item lookups: Data, InitialData, BlinkingStatus or
        /// GN. Any other value finds nothing and sets ItemNotFound.
        /// </summary>
        protected ExpressionDataType expressionDataType;
        /// <summary>
        /// True for full evaluation. False makes a lookup-only pass: literals yield null, operators
        /// are not applied, and binary nodes pass up whichever child result is non-null, left
        /// first.
        /// </summary>
        protected bool isEvaluationNeeded = true;
        /// <summary>
        /// Value substituted when a GN lookup in the evaluation pass yields null; the error code is
        /// still set in that case.
        /// </summary>
        private object blankGNValue;
        #endregion Protected Attributes

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="repository">DataLinkRuntimeRepository</param>
        public ExpressionVisitor(DataLinkRuntimeRepository repository)
        {
            // The repository is required up front because every lookup in this class locks and
            // reads one of its tables.
            if (repository == null)
            {
                throw new ArgumentNullException("DataLinkRuntimeRepository");
            }
            dataRepository = repository;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets or sets the EvaluationErrorCode
        /// </summary>
        public EvaluationErrorCode ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }

        /// <summary>
        /// Gets get result object
        /// </summary>
        public object Result
        {
            get
            {
                return result;
            }
        }

        /// <summary>
        /// Element (Framework element)
        /// </summary>
        public FrameworkElement Element
        {
            get
            {
                return element;
            }
            set
            {
                element = value;
            }
        }

        /// <summary>
        /// Is evaluation needed or not?
        /// </summary>
        public bool IsEvaluationNeeded
        {
            get
            {
                return isEvaluationNeeded;
            }
            set
            {
                isEvaluationNeeded = value;
            }
        }

        /// <summary>
        /// Gets expression datatype
        /// </summary>
        public ExpressionDataType ExpressionDataType
        {
            get
            {
                return expressionDataType;
            }
            set
            {
                expressionDataType = value;
            }
        }

        /// <summary>
        /// Blank GN used for only Blink Tagert
        /// </summary>
        public Object BlankGNValue
        {
            get { return blankGNValue; }
            set { blankGNValue = value; }
        }
        #endregion Propertiess

        #region Public Methods
        /// <summary>
        /// Visit Logical Expression
        /// </summary>
        /// <param name="expression"></param>
        public override void Visit(LogicalExpression expression)
        {
           
        }

        /// <summary>
        /// Visit FunctionCallExpression
        /// </summary>
        /// <param name="expression"></param>
        public override void Visit(FunctionCallExpression expression)
        {
            // Function calls switch the data source for their first parameter. The current data
            // type and error code are saved so they can be restored after the parameter is
            // visited. For example, Data(x) visited while expressionDataType is BlinkingStatus
            // reads x from the data table, then returns the type to BlinkingStatus for the rest of
            // the tree.
            Logger.Instance.Debug("ExpressionVisitor : Visit(FunctionCallExpression expression) - Entry");
            ExpressionDataType savedDataType = expressionDataType;
            EvaluationErrorCode savedErrorCode = errorCode;
            // Data, Dialog and iPCSDLCData read from the data table, InitialData and Property from
            // the initial data table, and GN from the GN bindings. Other function types leave the
            // current data type in place.
            switch (expression.Type)
            {
                case FunctionCallExpressionType.Data:
                case FunctionCallExpressionType.Dialog:
                case FunctionCallExpressionType.iPCSDLCData:
                    expressionDataType = ExpressionDataType.Data;
                    break;
                case FunctionCallExpressionType.InitialData: 
                case FunctionCallExpressionType.Property: 
                   expressionDataType = ExpressionDataType.InitialData; 
                   break;
                case FunctionCallExpressionType.GN:
                   expressionDataType = ExpressionDataType.GN;
                   break;
                default:                    
                    break;
            }

            // Time visits no parameter: it returns the value stored under TIME_FUNCTION in the
            // data table when present, and otherwise the local clock.
            if (expression.Type == FunctionCallExpressionType.Time)
            {
                lock (dataRepository.DataItemValueTable)
                {
                    if (!dataRepository.DataItemValueTable.TryGetValue(
                        DataLinkConstants.TIME_FUNCTION, out result))
                    {
                        result = DateTime.Now;
                    }
                }
            }
            else
            {
                // Only the first parameter supplies the value, which Accept leaves in result.
                // Restoring the data type straight afterwards means nested calls each see their
                // own source, and later siblings are read with the outer one.
                expression.Parameters[0].Accept(this);
                // set the expression datatype back once result is evaluated
                expressionDataType = savedDataType;

                // iPCSDLCData results are reduced to text: a DataItemValue is unwrapped first,
                // then a non-null value is converted with ToString.
                if (expression.Type == FunctionCallExpressionType.iPCSDLCData)
                {
                    DataItemValue diValue = result as DataItemValue;
                    if (diValue != null)
                    {
                        result = diValue.DataValue;
                    }

                    // The second parameter's text names the item type; only the
                    // IPCSDLCDATA_GN_PARAM type gets the numeric conversion below.
                    string itemType = (expression.Parameters[1] as ValueItem).Text;

                    if(result != null)
                    {
                        result = result.ToString();

                        // converting to numeric value to resolve the GN One based issue in 400 DLC
                        // Because we are converting all the values to type string and hence one based GN values will never work in 400
                        // so converting back to double value if it is valid number for pad to resolve this issue.
                        object asNumeric;
                        // When the text parses as a number, the numeric value from
                        // ExpressionHelper.IsNumeric replaces the string, so a GN value of "3"
                        // comes back as a number and can still take part in arithmetic and
                        // comparisons.
                        if (itemType == DataLinkConstants.IPCSDLCDATA_GN_PARAM && ExpressionHelper.IsNumeric(result as string, out asNumeric))
                        {
                            result = asNumeric;
                        }
                    }
                }
                // set the error code to none for blinking status
                if ((savedDataType == ExpressionDataType.BlinkingStatus) && 
                    expression.Type != FunctionCallExpressionType.iPCS_DLC_WINDOW 
                    && expression.Type != FunctionCallExpressionType.iPCS_DLC_TAG)
                {
                    // When the surrounding evaluation is for blinking status, a lookup failure
                    // inside this call is discarded by restoring the error code seen on entry.
                    // iPCS_DLC_WINDOW and iPCS_DLC_TAG calls are excluded, so their failures still
                    // show in ErrorCode.
                    errorCode = savedErrorCode;
                }
            }
            Logger.Instance.Debug("ExpressionVisitor : Visit(FunctionCallExpression expression) - Exit");
        }

        /// <summary>
        /// Visit BinaryExpression
        /// </summary>
        /// <param name="expression"></param>
        public override void Visit(BinaryExpression expression)
        {
            Logger.Instance.Debug("ExpressionVisitor : Visit(BinaryExpression expression) - Entry");

            object leftExpression = null;
            object rightExpression = null;

            // performing the special case evaluation
            if (isEvaluationNeeded && IsLogicalSpecialCase(expression))
            {
                // And/Or trees with a bare operand somewhere along their And/Or chain go to
                // HandleSpecialCaseOfAndOrOperation, which can turn that operand into a comparison
                // reusing the last relational left side. The normal path below is skipped
                // entirely.
                result = HandleSpecialCaseOfAndOrOperation(expression);
                return;
            }

           // Left is visited before right, so a relational node on the left has already stored
           // leftAndOrExpression by the time the right side is evaluated.
           expression.LeftExpression.Accept(this);
           leftExpression = result;

           expression.RightExpression.Accept(this);
           rightExpression = result;
            
            // Lookup-only pass: no operator is applied. The left child's result is passed up if it
            // is non-null, otherwise the right one, so a resolved blinking status climbs through
            // binary nodes to the root.
            if (!isEvaluationNeeded)
            {
                if (leftExpression != null)
                {
                    result = leftExpression;
                }
                else
                {
                    result = rightExpression;
                }
                return;
            }

            //set result result null
            result = null;

            //if any of the two results is null, then return no value
            if (leftExpression == null || rightExpression == null)
            {
                return;
            }

            Type leftItemType = null;
            Type rightItemType = null;
            
            //Recieving DataItemValue                            
            object leftItemValue = GetValueAndType(leftExpression, out leftItemType);
            // GetValueAndType unwraps DataItemValue operands to their DataValue and DataType,
            // while other operands keep their runtime type. A data item whose DataValue is null
            // stops evaluation here with a null result.
            object rightItemValue = GetValueAndType(rightExpression, out rightItemType);

            if (leftItemValue == null || rightItemValue == null)
            {
                return;
            }
            // Cases that do not apply to the operand types leave result null, so the parent sees
            // no value.
            switch (expression.Type)
            {
                case (BinaryExpressionType.And):
                case (BinaryExpressionType.Or):
                    // And/Or may rewrite operands that are not bool into comparisons before
                    // combining them; see DoAndOrOperation.
                    result = DoAndOrOperation(expression.Type,leftItemValue,leftItemType, rightItemValue, rightItemType);
                    break;

                case (BinaryExpressionType.CircuitAnd):
                    // Both sides were already visited above, so CircuitAnd and CircuitOr only
                    // coerce the two computed values with Convert.ToBoolean and do not skip any
                    // lookups.
                    result = Convert.ToBoolean(leftItemValue) && Convert.ToBoolean(rightItemValue);
                    break;

                case (BinaryExpressionType.CircuitOr):                     
                    result = Convert.ToBoolean(leftItemValue) || Convert.ToBoolean(rightItemValue);
                    break;
                case (BinaryExpressionType.NotEqual):
                case (BinaryExpressionType.LesserOrEqual):
                case (BinaryExpressionType.GreaterOrEqual):
                case (BinaryExpressionType.Lesser):
                case (BinaryExpressionType.Greater):
                case (BinaryExpressionType.Equal):
                    // The unwrapped values go to the comparison, but the raw left operand (with
                    // its ItemID if it is a data item) and the operator are recorded first. A
                    // following And/Or with a bare operand can then compare that same left side
                    // again, so (diA == true) || 1 becomes (diA == true) || (diA == 1).
                    leftAndOrExpression = leftExpression;
                    leftAndOrOperand = expression.OperandSymbol;
                    binaryEqualityOperator = expression.Type;
                    result = DoRelationalOperation(expression.Type, leftItemValue, leftItemType, rightItemValue, rightItemType);
                    break;

                case (BinaryExpressionType.Modulo):
                    // Modulo, Minus, Div and Times compute in double and only when neither side is
                    // a string; otherwise result stays null. Integer literals arrive as UInt64 and
                    // are widened here, so 7 % 2 gives 1.0.
                    if(leftItemType != typeof(string) && rightItemType != typeof(string))
                    {
                        result = Convert.ToDouble(leftItemValue) % Convert.ToDouble(rightItemValue);
                    }
                    break;

                case (BinaryExpressionType.Minus):
                    if (leftItemType != typeof(string) && rightItemType != typeof(string))
                    {
                        result = Convert.ToDouble(leftItemValue) - Convert.ToDouble(rightItemValue);
                    }
                    break;

                case (BinaryExpressionType.Div):
                    if (leftItemType != typeof(string) && rightItemType != typeof(string))
                    {
                        // Double division: dividing by zero gives infinity or NaN instead of an
                        // exception.
                        result = Convert.ToDouble(leftItemValue) / Convert.ToDouble(rightItemValue);
                    }
                    break;

                case (BinaryExpressionType.Plus):
                    // Plus concatenates only when both sides are strings and adds as doubles only
                    // when neither is. A mixed pair such as "a" + 1 leaves result null.
                    if (leftItemType == typeof(string) && rightItemType == typeof(string))
                    {
                        result = Convert.ToString(leftItemValue) + Convert.ToString(rightItemValue);
                    }
                    else if (leftItemType != typeof(string) && rightItemType != typeof(string))
                    {
                        result = Convert.ToDouble(leftItemValue) + Convert.ToDouble(rightItemValue);
                    }
                    break;

                case (BinaryExpressionType.Times):
                    if (leftItemType != typeof(string) && rightItemType != typeof(string))
                    {
                        result = Convert.ToDouble(leftItemValue) * Convert.ToDouble(rightItemValue);
                    }
                    break;

                case (BinaryExpressionType.BitAnd):
                case (BinaryExpressionType.BitOr):
                    // Bitwise operations truncate doubles and pick signed or unsigned 64-bit
                    // arithmetic depending on the sign; see DoBitwiseOperation.
                    result = DoBitwiseOperation(expression.Type, leftItemValue, rightItemValue, leftItemType, rightItemType);
                    break;

                default:
                    break;
            }
             Logger.Instance.Debug("ExpressionVisitor : Visit(BinaryExpression expression) - Exit");
        }


        /// <summary>
        /// Visit UnaryExpression
        /// </summary>
        /// <param name="expression"></param>
        public override void Visit(UnaryExpression expression)
        {
             Logger.Instance.Debug("ExpressionVisitor : Visit(UnaryExpression expression) - Entry");
            Type itemType = null;
            expression.Expression.Accept(this);

  			if (result != null)
            {  
                // A DataItemValue operand is unwrapped to its value and declared type, so the
                // operator below sees the plain value.
                if(result is DataItemValue)
                {
                    itemType = (result as DataItemValue).DataType;
                    result = (result as DataItemValue).DataValue;
                }
                else
                {
            	    itemType = result.GetType();
                }
            }
            
            // A null operand yields null without applying the operator, so a missing data item
            // stays missing rather than turning into true or a negative number.
            if (result == null)
            {
                return;
            }
            
            // In the lookup-only pass the unwrapped operand value is passed up unchanged.
            if (isEvaluationNeeded)
            {
                switch (expression.Type)
                {
                    case UnaryExpressionType.Not:
                        //Case -Bit Status Variable retrieval 
                        if (itemType == typeof(string))
                        {
                            // String operands are first matched case-insensitively against
                            // BooleanOff and BooleanOn and replaced with false or true. Any other
                            // string goes to Convert.ToBoolean unchanged, which accepts only the
                            // texts true and false.
                            DataItemValue item = GetDataItemValue(result.ToString());
                            if (item != null)
                            {
                                result = item.DataValue;
                            }
                        }

                        if (result != null)
                        {
                            result = !Convert.ToBoolean(result);
                        }
                        break;

                    case UnaryExpressionType.Negate:
                        if (result != null)
                        {
                            // Negation always yields a double: an Integer literal 5, held as
                            // UInt64, becomes -5.0.
                            result = (-1 * Convert.ToDouble(result));
                        }
                        break;

                    default:

                        break;
                }
            }

             Logger.Instance.Debug("ExpressionVisitor : Visit(UnaryExpression expression) - Exit");
        }

        /// <summary>
        /// Visit ValueItem
        /// </summary>
        /// <param name="expression">ValueItem</param>
        public override void Visit(ValueItem expression)
        {
            Logger.Instance.Debug("ExpressionVisitor : Visit(ValueItem expression) - Entry");
            // Cleared first, so node types that set nothing, and every literal in the lookup-only
            // pass, produce null.
            result = null;
            switch (expression.Type)
            {
                case ValueItemType.Float:
                    if (isEvaluationNeeded)
                    {
                        result = Convert.ToDouble(expression.Text);
                    }
                    break;

                case ValueItemType.Integer:
                    if (isEvaluationNeeded)
                    {
                        // should try to convert to ulonglong first, if it fails however, in higher semantic layer (or intermediate layer) an exception would be thrown 
                        // since Int64.Parse fails
                        try
                        {
                            // Integer text is tried as UInt64 first. Text that does not fit makes
                            // that conversion throw, and the catch falls back to double, so "42"
                            // gives UInt64 42 while "99999999999999999999", being above the UInt64
                            // maximum, gives a double.
                            result = Convert.ToUInt64(expression.Text);
                        }
                        catch (Exception)
                        {
                            result = Convert.ToDouble(expression.Text);
                        }
                    }
                    break;

                case ValueItemType.Hex:
                    if (isEvaluationNeeded)
                    {
                        // Hex text is parsed in base 16 into UInt64, so FF gives 255.
                        result = Convert.ToUInt64(expression.Text, 16);
                    }
                    break;

                case ValueItemType.String:
                    if (isEvaluationNeeded)
                    {
                        // Outer quotes are stripped by RemoveStartEndQuotes before the text is
                        // used or searched.
                        string valueText = DataLinkStaticHelper.RemoveStartEndQuotes(expression.Text, false);

                        result = valueText;
                        // handling \"GN(PIC1234_Test2)\" scenario
                        if (valueText.Contains(DataLinkConstants.GN_FUNCTION))
                        {
                            // A string containing GN_FUNCTION is resolved as a GN reference. The
                            // text returned by GetFunctionContent, trimmed, is looked up as a
                            // binding for this element under the lock on ConstantGNList.
                            result = null;
                            valueText = DataLinkStaticHelper.GetFunctionContent(valueText).Trim();
                            lock (dataRepository.ConstantGNList)
                            {
                                GenericNameBindingValue gnBindingValue = null;
                                if (dataRepository.HasBindingValue(element, valueText, out gnBindingValue))
                                {
                                    // The value found here is turned into text by the
                                    // concatenation below. When no binding exists, result stays
                                    // null and the concatenation makes it an empty string.
                                    result = gnBindingValue.BindingValue;
                                }
                            }
                            // we have to get blank GN already converted to text.
                            result = result + "";
                        }
                    }
                    break;

                case ValueItemType.BooleanTrue:
                    if (isEvaluationNeeded)
                    {
                        result = true;
                    }
                    break;

                case ValueItemType.BooleanFalse:
                    if (isEvaluationNeeded)
                    {
                        result = false;
                    }
                    break;

                case ValueItemType.EngineeringInfo:
                case ValueItemType.DataItem:
                case ValueItemType.Tag:
                case ValueItemType.DLCWindow:
                case ValueItemType.DLCTag:
                    // Data item nodes read from the table chosen by expressionDataType. The
                    // lookup-only branch keys on the tag part and mainly resolves blinking status.
                    // The evaluation branch further down keys on the full text and returns the
                    // stored object as it is.
                    if (!isEvaluationNeeded)
                    {
                        // Skipped once a blinking status has been resolved on this instance,
                        // leaving result null from the reset above.
                        if (!isEvaluated)
                        {
                            string item = expression.Text;

                            // DLC window and DLC tag names are used whole; other item texts lose
                            // everything from the last item separator onward (see
                            // ExtractTagFromDataItem).
                            if (expression.Type != ValueItemType.DLCWindow && expression.Type != ValueItemType.DLCTag)
                            {
                                item = ExtractTagFromDataItem(expression.Text);
                            }

                            object tempValue = null;
                            bool isFound = false;
                            switch (this.ExpressionDataType)
                            {
                                case ExpressionDataType.Data:
                                    lock (dataRepository.DataItemValueTable)
                                    {
                                        isFound = dataRepository.DataItemValueTable.TryGetValue(item, out tempValue);
                                    }
                                    break;

                                case ExpressionDataType.InitialData:
                                    lock (dataRepository.InitialDataValueTable)
                                    {
                                        isFound = dataRepository.InitialDataValueTable.TryGetValue(item, out tempValue);
                                    }
                                    break;

                                case ExpressionDataType.BlinkingStatus:
                                    lock (dataRepository.BlinkingStatusTable)
                                    {
                                        isFound = dataRepository.BlinkingStatusTable.TryGetValue(item, out tempValue);
                                    }
                                    break;
                                case ExpressionDataType.GN:
                                    lock (dataRepository.ConstantGNList)
                                    {
                                        GenericNameBindingValue gnBindingValue = null;
                                        isFound = dataRepository.HasBindingValue(element, item, out gnBindingValue);
                                        if (isFound)
                                        {
                                            tempValue = gnBindingValue.BindingValue;
                                        }
                                    }
                                    break;
                                default:                                    
                                    break;
                            }

                            if (isFound)
                            {
                                // In this pass only a found DataItemValue read for blinking status
                                // produces a value: true when its text, upper-cased, equals
                                // BlinkTrue, and false otherwise, including a null value. Other
                                // found items leave result null.
                                if (tempValue is DataItemValue)
                                {
                                    tempValue = (tempValue as DataItemValue).DataValue;
                                    if(this.ExpressionDataType == ExpressionDataType.BlinkingStatus)
                                    {
                                        if (tempValue != null && tempValue.ToString().ToUpper().Equals(DataLinkConstants.BlinkTrue))
                                        {
                                            result = true;
                                        }
                                        else
                                        {
                                            result = false;
                                        }
                                        isEvaluated = true;
                                    }
                                }
                            }
                            else
                            {
                                // A miss, including any data type with no case above, marks
                                // ItemNotFound and leaves no value.
                                this.ErrorCode = EvaluationErrorCode.ItemNotFound;
                                result = null;
                            }
                        }
                    }
                    else
                    {
                        bool isItemFound = false;
                        switch (this.ExpressionDataType)
                        {
                            case ExpressionDataType.Data:
                                lock (dataRepository.DataItemValueTable)
                                {
                                    // Evaluation pass: the full expression text is the key, and
                                    // the stored object goes straight into result; GetValueAndType
                                    // or the unary visit unwraps it later.
                                    isItemFound = dataRepository.DataItemValueTable.TryGetValue(expression.Text, out result);
                                }
                                break;

                            case ExpressionDataType.InitialData:
                                lock (dataRepository.InitialDataValueTable)
                                {
                                    isItemFound = dataRepository.InitialDataValueTable.TryGetValue(expression.Text, out result);
                                }
                                break;

                            case ExpressionDataType.BlinkingStatus:
                                lock (dataRepository.BlinkingStatusTable)
                                {
                                    isItemFound = dataRepository.BlinkingStatusTable.TryGetValue(expression.Text, out result);
                                }
                                break;

                            case ExpressionDataType.GN:
                                lock (dataRepository.ConstantGNList)
                                {
                                    GenericNameBindingValue gnBindingValue = null;
                                    isItemFound = dataRepository.HasBindingValue(element, expression.Text, out gnBindingValue);
                                    if (isItemFound)
                                    {
                                        // String GN values have their surrounding quotes removed
                                        // unless the binding is flagged TreatAsText, in which case
                                        // the text is kept exactly as bound.
                                        if (gnBindingValue.BindingValue is string)
                                        {
                                            // is the GN text is to be treated as text?
                                            if (!gnBindingValue.TreatAsText)
                                            {
                                                result = DataLinkStaticHelper.RemoveStartEndQuotes(gnBindingValue.BindingValue as string);
                                            }
                                            else
                                            {
                                                // handle the ~GN case
                                                result = gnBindingValue.BindingValue;
                                            }
                                        }
                                        else
                                        {
                                            result = gnBindingValue.BindingValue;
                                        }
                                    }
                                }

                                // A GN that is missing or bound to null sets GNNotDefined, unless
                                // ItemNotFound is already set, and falls back to blankGNValue when
                                // one is set. For a missing GN the check below then overwrites the
                                // code with ItemNotFound, so GNNotDefined remains only when the
                                // name exists but its value is null.
                                if (result == null)
                                {
                                    // update the error code, but only if the error code is not set by caller
                                    if (this.errorCode != EvaluationErrorCode.ItemNotFound)
                                    {
                                        this.errorCode = EvaluationErrorCode.GNNotDefined;
                                    }

                                    // check if blank GN is defined for Blink Target.
                                    if(blankGNValue != null)
                                    {
                                        result = blankGNValue;
                                    }
                                }
                                break;

                            default:                               
                                break;
                        }

                        // Any lookup miss in this pass reports ItemNotFound; for GN the blank GN
                        // value may still be in result.
                        if (!isItemFound)
                        {
                            this.ErrorCode = EvaluationErrorCode.ItemNotFound;
                        }
                    }
                    break;
                default:
                    break;
            }
            Logger.Instance.Debug("ExpressionVisitor : Visit(ValueItem expression) - Exit");
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Extract Tag from DataItem
        /// </summary>
        /// <param name="item">DataItem</param> 
        /// <returns>Tag extracted from DataItem</returns>
        private static string ExtractTagFromDataItem(string item)
        {
            Logger.WriteTrace("ExpressionVisitor:ExtractTagFromDataItem - Entry");
            // For text T<sep>V the tag T is returned, and for A<sep>B<sep>C the result is A<sep>B.
            // Text without the separator, or whose last separator is at index 0, is returned
            // unchanged because sepPos must be greater than zero.
            int sepPos = item.LastIndexOf(itemSeparator);
            string result = item;
            if (sepPos > 0)
            {
                result = item.Substring(0, sepPos);
            }
            Logger.WriteTrace("ExpressionVisitor:ExtractTagFromDataItem - Exit");
            return result;
        }

        /// <summary>
        /// Gets the boolean DataItemValue for the given on / off text
        /// </summary>
        /// <param name="data">Name of the dataitem or value</param> 
        /// <returns>DataItemValue</returns>
        private static DataItemValue GetDataItemValue(string data)
        {
            DataItemValue diValue = null;
            
            // Only the two configured on/off words are recognised, compared case-insensitively,
            // and wrapped as DataItemValues typed bool. Any other text returns null, so callers
            // keep their original value.
            if (string.Compare(data, DataLinkConstants.BooleanOff, true) == 0)
            {
                diValue = new DataItemValue(data, false);
                diValue.DataType = typeof(bool);
            }
            else if (string.Compare(data, DataLinkConstants.BooleanOn, true) == 0)
            {
                diValue = new DataItemValue(data, true);
                diValue.DataType = typeof(bool);                
            }

            return diValue;
        }

        /// <summary>
        /// Does the equity comparison
        /// </summary>
        /// <param name="leftExpression">Left Expression</param>
        /// <param name="leftItemType">Left Expression Type</param>
        /// <param name="rightExpression">Right Expression</param>
        /// <param name="rightItemType">Right Expression Type</param>        
        /// <returns>result</returns>
        private object DoEqualityComparison(BinaryExpressionType binaryExpressionType, object leftExpression, Type leftItemType, object rightExpression, Type rightItemType)
        {
            Logger.WriteTrace("ExpressionVisitor : DoEqualityComparison - Exit");
            // First decides whether the pair can be compared, normalising it when needed, and
            // returns null when it cannot. String against bool maps the on/off word to a bool. Two
            // strings, or two non-strings, compare directly. A non-string left against a string
            // right reads the string as a bit status name. A string left against any other right
            // gives null.
            bool doComparison = false;
            object equalityResult = null;
            if (leftItemType == typeof(string) && rightItemType == typeof(bool))
            {
                DataItemValue item = GetDataItemValue(leftExpression.ToString());
                if (item != null && (item.DataValue != null))
                {
                    leftExpression = item.DataValue;
                    leftItemType = item.DataType;
                    doComparison = true;
                }
            }
            else if (leftItemType == typeof(bool) && rightItemType == typeof(string))
            {
                DataItemValue item = GetDataItemValue(rightExpression.ToString());
                if (item != null && (item.DataValue != null))
                {
                    // Right type stays string here, but the left is bool, so the numeric branch
                    // below is still used.
                    rightExpression = item.DataValue;
                    doComparison = true;
                }
            }
            else if ((leftItemType == typeof(string) && rightItemType == typeof(string)) || ( leftItemType != typeof(string) && rightItemType != typeof(string)))
            {
                doComparison = true;
            }
            else if(rightItemType == typeof(string))
            {
                //Handle Case: left(Expression) == right (Bit Status)
                object bitStatusExpression = null;
                object propertyValue = null;

                // The right string names a bit status property of the data item held in
                // leftAndOrExpression. The left is replaced by that item's value masked with the
                // property value, and the right by the property value itself, so Equal is true
                // when every bit of the mask is set. Value 11 with mask 2 gives 11 & 2 = 2, and 2
                // == 2 is true; a mask of 0 compares the raw value with 0.
                bitStatusExpression = DoBitwiseOperationForBitStatus(rightExpression, out propertyValue);
                if (bitStatusExpression != null && propertyValue != null)
                {
                    leftExpression = bitStatusExpression;
                    rightExpression = propertyValue;
                    doComparison = true;
                }
            }
            
            if (doComparison)
            {
                switch (binaryExpressionType)
                {
                    case BinaryExpressionType.NotEqual:
                        if (leftItemType == typeof(string) && rightItemType == typeof(string))
                        {
                            equalityResult = (string.Compare(Convert.ToString(leftExpression), Convert.ToString(rightExpression)) != 0);
                        }
                        else
                        {
                            equalityResult = (Convert.ToDouble(leftExpression) != Convert.ToDouble(rightExpression));
                        }
                        break;
                    case BinaryExpressionType.Equal:
                        if (leftItemType == typeof(string) && rightItemType == typeof(string))
                        {
                            equalityResult = (string.Compare(Convert.ToString(leftExpression), Convert.ToString(rightExpression)) == 0);
                        }
                        else
                        {
                            equalityResult = (Convert.ToDouble(leftExpression) == Convert.ToDouble(rightExpression));
                        }
                        break;
                    default:            
			            // Only Equal and NotEqual are handled here; other operators are logged and
			            // give null.
			            string message= string.Format("ExpressionVisitor : DoEqualityComparison Error - {0} ", binaryExpressionType);
			            Logger.Instance.Info(message);
                        break;
                }
            }

            Logger.WriteTrace("ExpressionVisitor : DoEqualityComparison - Exit");
            return equalityResult;
        }

        /// <summary>
        /// Does and, or operation
        /// </summary>
        /// <param name="binaryExpressionType">Binary Expression Type</param>
        /// <param name="leftItem">Left Expression</param>
        /// <param name="rightItem">Right Expression</param>
        /// <param name="leftItemType">Left Expression Type</param>
        /// <param name="rightItemType">Right Expression Type</param>
        /// <returns>result</returns>
        private object DoAndOrOperation(BinaryExpressionType binaryExpressionType, object leftItem, Type leftItemType, object rightItem, Type rightItemType)
        {
            Logger.WriteTrace("ExpressionVisitor : DoAndOrOperation - Entry");
            // Combines two And/Or operands. An operand that is not already bool is first treated
            // as the right side of a comparison rebuilt from the last relational node
            // (leftAndOrExpression with binaryEqualityOperator). For (diA == true) || 1 the right
            // operand 1 becomes diA == 1 before the Or is applied.
            object result = null;

            // handling {B}==true && {BS}==0
            if (leftItemType != typeof(bool) && rightItemType != typeof(bool))
            {
                // The left operand is rewritten only when neither side is bool. If the rewrite
                // yields null, the original left value is kept and later coerced with
                // Convert.ToBoolean.
                object leftItemTemp = DoSpecialCaseForAndOrOperation(leftItem, leftItemType);
                if (leftItemTemp != null)
                {
                    leftItem = leftItemTemp;
                    dataItemResult = leftItem;
                }
            }

            // handling {B}==true && {BS}==0
            if (rightItemType != typeof(bool))
            {
                // A right operand that is not bool is always replaced: by the rebuilt comparison
                // when a previous relational left side exists, or by null when none does, which
                // makes the whole And/Or null.
                if (leftAndOrExpression != null)
                {
                    rightItem = DoSpecialCaseForAndOrOperation(rightItem, rightItemType);
                }
                else
                {
                    rightItem = null;
                }
            }

            // Both operands must be present; a failed rebuild on the right, or a null left, leaves
            // the result null.
            if (leftItem != null && rightItem != null)
            {
                switch (binaryExpressionType)
                {
                    case (BinaryExpressionType.And):
                        result = Convert.ToBoolean(leftItem) && Convert.ToBoolean(rightItem);
                        break;

                    case (BinaryExpressionType.Or):
                        result = Convert.ToBoolean(leftItem) || Convert.ToBoolean(rightItem);
                        break;
                    default:
                        string message = string.Format("ExpressionVisitor : PerformAndOrOperation Error - {0} ", binaryExpressionType);
                        Logger.Instance.Info(message);
                        break;

                }
            }

            dataItemResult = result;

            Logger.WriteTrace("ExpressionVisitor : DoAndOrOperation - Exit");
            return result;
        }

        /// <summary>
        /// Do the AND / OR operation for boolean (true/false) values
        /// </summary>
        /// <param name="binaryExpressionType">The type of Binary Expression Type</param>
        /// <param name="leftExpression">The left hand side (LHS) expression</param>
        /// <param name="rightExpression">The right hand side (RHS) expression</param>
        /// <returns>the boolean value after performing the Binary Expression Type operation</returns>
        private object DoAndOrOperation(BinaryExpressionType binaryExpressionType, object leftExpression, object rightExpression)
        {
            // Used by HandleSpecialCaseOfAndOrOperation, whose operands may still be wrapped: both
            // are unwrapped with GetValueAndType and then go through the rules of the overload
            // above.
            System.Type leftItemType = null;
            System.Type rightItemType = null;

            object leftItemValue = GetValueAndType(leftExpression, out leftItemType);
            object rightItemValue = GetValueAndType(rightExpression, out rightItemType);

            return DoAndOrOperation(binaryExpressionType, leftItemValue, leftItemType, rightItemValue, rightItemType);
        }

        /// <summary>
        /// Does the Binary operation
        /// </summary>
        /// <param name="binaryExpressionType">Binary Expression Type</param>
        /// <param name="leftItem">Left Expression</param>
        /// <param name="rightItem">Right Expression</param>
        /// <param name="leftItemType">Left Expression Type</param>
        /// <param name="rightItemType">Right Expression Type</param>
        /// <returns>result</returns>
        private object DoBitwiseOperation(BinaryExpressionType binaryExpressionType, object leftItem, object rightItem, Type leftItemType, Type rightItemType)
        {
            object bitwiseResult = null;
            object _leftItem = leftItem;
            object _rightItem = rightItem;
            bool isNegative = false;

            // Doubles are truncated toward zero first, so 6.9 & 3 works on 6 and 3 and gives 2;
            // bool operands convert to 0 or 1.
            if (leftItemType == typeof(double))
            {
                _leftItem = Math.Truncate(Convert.ToDouble(leftItem));
            }

            if (rightItemType == typeof(double))
            {
                _rightItem = Math.Truncate(Convert.ToDouble(rightItem));
            }

            string _leftItemTemp = string.Concat(_leftItem);
            string _rightItemTemp = string.Concat(_rightItem);
            
            // Sign is detected from the text form. If either operand's text begins with '-', both
            // are converted to Int64, otherwise to UInt64, so large unsigned values keep all 64
            // bits while -1 | 4 gives -1.
            if (_leftItemTemp.IndexOf('-')==0 || _rightItemTemp.IndexOf('-') ==0)
                isNegative=true;
            
            switch (binaryExpressionType)
            {
                case (BinaryExpressionType.BitAnd):
                    if(isNegative)
                        bitwiseResult = Convert.ToInt64(_leftItem) & Convert.ToInt64(_rightItem);
                    else
                        bitwiseResult = Convert.ToUInt64(_leftItem) & Convert.ToUInt64(_rightItem);                        
                    break;

                case (BinaryExpressionType.BitOr):
                    if(isNegative)
                        bitwiseResult = Convert.ToInt64(_leftItem) | Convert.ToInt64(_rightItem);
					else
                        bitwiseResult = Convert.ToUInt64(_leftItem) | Convert.ToUInt64(_rightItem);
						break;
                // Only BitAnd and BitOr are handled; other types are logged and return null.
                default:
                    string message = string.Format("ExpressionVisitor : DoBitWiseOperation Error - {0} ", binaryExpressionType);
                    Logger.Instance.Info(message);
                    break;

            }

            return bitwiseResult;
        }

        /// <summary>
        /// Does the bit operation
        /// </summary>
        /// <param name="value">dataitem value</param>
        /// <param name="valueType">dataitem type</param>
        /// <returns>result</returns>
        private object DoSpecialCaseForAndOrOperation(object value, Type valueType)
        {
            // Rebuilds a comparison whose left side is the stored leftAndOrExpression, whose
            // operator is binaryEqualityOperator, and whose right side is the given value. For a
            // left data item registered in DataItemBitStatusExpressionList, DoEqualityComparison
            // runs first, so a string value can be read as a bit status name. If that is skipped
            // or gives null, DoRelationalOperation runs on the plain left value. With no stored
            // left side, or a null value, the result is null.
            object dataItemExpression = null;
            DataItemValue diLeftValue = leftAndOrExpression as DataItemValue;
            string diLeftItemID = string.Empty;

            // a special case of {DI} == true or less && {DIBS} == 0
            if (diLeftValue != null && diLeftValue.DataValue != null && value != null)
            {
                diLeftItemID = string.Concat(diLeftValue.ItemID);
                if (!string.IsNullOrEmpty(diLeftItemID) && dataRepository.DataItemBitStatusExpressionList.ContainsKey(diLeftItemID))
                {
                    dataItemExpression = DoEqualityComparison(binaryEqualityOperator, diLeftValue.DataValue, diLeftValue.DataType, value, valueType);
                }
            }

            if (dataItemExpression == null)
            {
                object leftItemValue = null;
                // A left side that is not a data item is compared using its runtime type.
                Type leftItemType = typeof(object);

                // Normal case for AND and OR operands
                if (diLeftValue != null)
                {
                    leftItemValue = diLeftValue.DataValue;
                    leftItemType = diLeftValue.DataType;
                }
                else if (leftAndOrExpression != null)
                {
                    leftItemValue = leftAndOrExpression;
                    leftItemType = leftAndOrExpression.GetType();
                }

                if (leftItemValue != null && value != null)
                {
                    dataItemExpression = DoRelationalOperation(binaryEqualityOperator, leftItemValue, leftItemType, value, valueType);
                }
            }

            return dataItemExpression;
        }

        /// <summary>
        /// Does the bit operation for bit status
        /// </summary>
        /// <param name="bitStatus">bit status item</param>
        /// <param name="propertyValue">bit status property</param>
        /// <returns>result</returns>
        private object DoBitwiseOperationForBitStatus(object bitStatus, out object propertyValue)
        {
            object bitwiseExpression = null;
            propertyValue = null;
            
            // a special case of {DI} == true or less && {DIBS} == 0
            DataItemValue diLeftValue = leftAndOrExpression as DataItemValue;
            object leftItemValue = null;
            string diLeftItemID = null;
            Type leftItemType = typeof(object);

            if (diLeftValue != null && diLeftValue.DataValue != null)
            {
                diLeftItemID = string.Concat(diLeftValue.ItemID);
                leftItemValue = diLeftValue.DataValue;
                leftItemType = diLeftValue.DataType;
            }

            if (!string.IsNullOrEmpty(diLeftItemID) && dataRepository.DataItemBitStatusExpressionList.ContainsKey(diLeftItemID))
            {
                object bitStatusItemValue = null;
                Type bitStatusItemType = typeof(object);

                string bitStatusPropertyItem = DataLinkStaticHelper.RemoveStartEndQuotes(bitStatus.ToString());
                // The property key is built as ItemID, separator, the unquoted bit status name,
                // separator, PROPERTY_BIT_STATUS, and looked up in the initial data table.
                bitStatusPropertyItem = diLeftItemID + itemSeparator + bitStatusPropertyItem + itemSeparator + DataConstants.PROPERTY_BIT_STATUS;

                // fetching the property value of the bit status value
                lock (dataRepository.InitialDataValueTable)
                {
                    dataRepository.InitialDataValueTable.TryGetValue(bitStatusPropertyItem, out bitStatusItemValue);
                }

                if (bitStatusItemValue != null)
                {
                    // The stored property may be a DataItemValue, which is unwrapped together with
                    // its declared type, or a plain value, whose runtime type is used.
                    diLeftValue = bitStatusItemValue as DataItemValue;

                    if (diLeftValue != null)
                    {
                        bitStatusItemValue = diLeftValue.DataValue;
                        bitStatusItemType = diLeftValue.DataType;
                    }
                    else
                    {
                        bitStatusItemType = bitStatusItemValue.GetType();
                    }
                }

                if (bitStatusItemValue != null)
                {
                    propertyValue = bitStatusItemValue;

                    // The property value is the mask. Zero returns the item's value unchanged;
                    // anything else returns value AND mask through DoBitwiseOperation.
                    // propertyValue carries the mask out so the caller can compare against it.
                    if (Convert.ToInt64(bitStatusItemValue) == 0)
                    {
                        bitwiseExpression = leftItemValue;
                    }
                    else
                    {
                        bitwiseExpression = DoBitwiseOperation(BinaryExpressionType.BitAnd, leftItemValue, bitStatusItemValue, leftItemType, bitStatusItemType);
                    }
                }
            }

            return bitwiseExpression;
        }

        /// <summary>
        /// Checks the given type is Logical Operator or not
        /// </summary>
        /// <param name="expressionType">BinaryExpressionType</param>
        /// <returns>true/false</returns>
        private static bool IsLogicalOperator(BinaryExpressionType expressionType)
        {
            // And, Or, CircuitAnd and CircuitOr count as logical here, unlike
            // IsSpecialCaseLogicalOperator, which accepts only And and Or.
            if (expressionType == BinaryExpressionType.And || expressionType == BinaryExpressionType.Or ||
                expressionType == BinaryExpressionType.CircuitAnd || expressionType == BinaryExpressionType.CircuitOr)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Do the Relational operation
        /// </summary>
        /// <param name="binaryExpressionType">The type of Binary Expression Type</param>
        /// <param name="leftItem">The left hand side (LHS) expression value</param>
        /// <param name="leftItemType">The left hand side (LHS) expression type</param>
        /// <param name="rightItem">The right hand side (RHS) expression value</param>
        /// <param name="rightItemType">The right hand side (RHS) expression type</param>
        /// <returns>the relational value value after performing operation</returns>
        private object DoRelationalOperation(BinaryExpressionType binaryExpressionType, object leftItem,
                    Type leftItemType, object rightItem, Type rightItemType)
        {
            object relationalResult = null;
            // Equal and NotEqual go through DoEqualityComparison with its type normalisation.
            // Ordering operators compare as doubles and give null when either side is a string, so
            // 3 > 2.5 is true but "b" > "a" is null.
            switch (binaryExpressionType)
            {
                case (BinaryExpressionType.NotEqual):
                case (BinaryExpressionType.Equal):                    
                    relationalResult = DoEqualityComparison(binaryExpressionType, leftItem, leftItemType, rightItem, rightItemType);
                    break;

                case (BinaryExpressionType.Greater):
                    if (leftItemType != typeof(string) && rightItemType != typeof(string))
                    {
                        relationalResult = (Convert.ToDouble(leftItem) > Convert.ToDouble(rightItem));
                    }
                    break;

                case (BinaryExpressionType.GreaterOrEqual):
                    if (leftItemType != typeof(string) && rightItemType != typeof(string))
                    {
                        relationalResult = (Convert.ToDouble(leftItem) >= Convert.ToDouble(rightItem));
                    }
                    break;

                case (BinaryExpressionType.Lesser):
                    if (leftItemType != typeof(string) && rightItemType != typeof(string))
                    {
                        relationalResult = (Convert.ToDouble(leftItem) < Convert.ToDouble(rightItem));
                    }
                    break;

                case (BinaryExpressionType.LesserOrEqual):
                    if (leftItemType != typeof(string) && rightItemType != typeof(string))
                    {
                        relationalResult = (Convert.ToDouble(leftItem) <= Convert.ToDouble(rightItem));
                    }
                    break;

                default:
                    string message = string.Format("ExpressionVisitor : DoRelationalOperation Error - {0} ", binaryExpressionType);
                    Logger.Instance.Info(message);
                    break;
            }

            return relationalResult;
        }

        /// <summary>
        /// Check is left and right expression are special case logical operator
        /// </summary>
        /// <param name="logicalExpression">The logical expression</param>
        /// <returns>true if logical special case operator else false</returns>
        private bool IsLogicalSpecialCase(LogicalExpression logicalExpression)
        {
            // True only for an And or Or node where, descending through nested And/Or nodes, at
            // least one operand is not a binary expression. And(diA == true, 1) qualifies because
            // 1 is a bare value. And(diA == true, diB == 0) does not, because both operands are
            // comparisons, which are not And/Or and so return false.
            bool isSpecialCase = false;
            BinaryExpression binaryExpression = logicalExpression as BinaryExpression;

            if (binaryExpression != null)
            {
                if (IsSpecialCaseLogicalOperator(binaryExpression.Type))
                {
                    if (binaryExpression.LeftExpression is BinaryExpression)
                    {
                        // The left side is checked first, and the right side only when the left
                        // did not qualify.
                        isSpecialCase = IsLogicalSpecialCase(binaryExpression.LeftExpression);
                    }
                    else
                    {
                        isSpecialCase = true;
                    }

                    if (!isSpecialCase)
                    {
                        if (binaryExpression.RightExpression is BinaryExpression)
                        {
                            isSpecialCase = IsLogicalSpecialCase(binaryExpression.RightExpression);
                        }
                        else
                        {
                            isSpecialCase = true;
                        }
                    }
                }
            }

            return isSpecialCase;
        }

        /// <summary>
        /// Handle the special case for
        /// a. ((diA == true) || (diA == 1));
        /// b. ((diA == false) || (diA == 0))
        /// </summary>
        /// <param name="logicalExpression">The data item logical expression</param>
        /// <returns>the boolean data item logical expression</returns>
        private object HandleSpecialCaseOfAndOrOperation(LogicalExpression logicalExpression)
        {
            object dataItemLogicalExpression = null;
            BinaryExpression binaryExpression = logicalExpression as BinaryExpression;

            if (binaryExpression != null)
            {
                object leftExpression = null;
                object rightExpression = null;

                // Evaluates an And/Or tree recursively, keeping bare operands available for
                // rewriting.
                if (IsSpecialCaseLogicalOperator(binaryExpression.Type))
                {
                    BinaryExpression isLeftLogical = binaryExpression.LeftExpression as BinaryExpression;
                    BinaryExpression isRightLogical = binaryExpression.RightExpression as BinaryExpression;

                    if (isLeftLogical != null && isRightLogical != null)
                    {
                        if (!IsLogicalOperator(isLeftLogical.Type) && !IsLogicalOperator(isRightLogical.Type))
                        {
                            // When both children are comparisons or other non-logical binaries,
                            // the node is evaluated normally through Accept. That re-enters
                            // Visit(BinaryExpression), where IsLogicalSpecialCase is false for
                            // such a node, so the call does not loop.
                            binaryExpression.Accept(this);
                            return result;
                        }
                    }

                    // Child And/Or nodes recurse through this method, and every other child is
                    // visited normally and read from result. The left goes first, so a comparison
                    // on the left has recorded leftAndOrExpression before a bare right operand is
                    // rewritten.
                    if (isLeftLogical != null)
                    {
                        leftExpression = HandleSpecialCaseOfAndOrOperation(isLeftLogical);
                        dataItemResult = leftExpression;
                    }
                    else
                    {
                        binaryExpression.LeftExpression.Accept(this);
                        leftExpression = result;
                    }

                    if (isRightLogical != null)
                    {
                        rightExpression = HandleSpecialCaseOfAndOrOperation(isRightLogical);
                        dataItemResult = rightExpression;
                    }
                    else
                    {
                        binaryExpression.RightExpression.Accept(this);
                        rightExpression = result;
                    }

                    // With both sides present they are combined by DoAndOrOperation. If only one
                    // is present, it alone is turned into a comparison against the last relational
                    // left side, with no And/Or applied. With neither present, the node yields
                    // null.
                    if (leftExpression != null && rightExpression != null)
                    {
                        dataItemLogicalExpression = DoAndOrOperation(binaryExpression.Type, leftExpression, rightExpression);
                    }
                    else if (leftExpression != null)
                    {
                        dataItemLogicalExpression = DoSpecialCaseForAndOrOperation(leftExpression, leftExpression.GetType());
                    }
                    else if (rightExpression != null)
                    {
                        dataItemLogicalExpression = DoSpecialCaseForAndOrOperation(rightExpression, rightExpression.GetType());
                    }
                }
                else
                {
                    // Nodes that are not And/Or but are reached through recursion are evaluated
                    // normally.
                    binaryExpression.Accept(this);
                    dataItemLogicalExpression = result;
                }
            }
            else
            {
                // Expressions that are not binary are simply visited and their result returned.
                logicalExpression.Accept(this);
                dataItemLogicalExpression = result;
            }

            return dataItemLogicalExpression;
        }

        /// <summary>
        /// check the current expression is special case
        /// </summary>
        /// <param name="binaryExpressionType">BinaryExpressionType</param>
        /// <returns>true/false</returns>
        private static bool IsSpecialCaseLogicalOperator(BinaryExpressionType binaryExpressionType)
        {
            bool isSpecialCase = false;
            // Only And and Or qualify, so CircuitAnd and CircuitOr never take the special path and
            // simply coerce both sides to bool.
            if (binaryExpressionType == BinaryExpressionType.And || binaryExpressionType == BinaryExpressionType.Or)
            {
                isSpecialCase = true;
            }

            return isSpecialCase;
        }

        /// <summary>
        /// Get the object value as well as its type
        /// </summary>
        /// <param name="dataItemValue">dataitem value</param>
        /// <returns>the value and value type</returns>
        private static object GetValueAndType(object dataItemValue, out Type valueType)
        {
            // A DataItemValue yields its DataValue and declared DataType, any other non-null value
            // yields itself and its runtime type, and null yields null with a null type. A wrapped
            // item's type therefore comes from DataType, not from the runtime type of its value.
            valueType = null;
            object value = dataItemValue;

            // The expression value will be DataItemValue only when the LHS or RHS expression is a Data item
            if (dataItemValue is DataItemValue)
            {
                valueType = (dataItemValue as DataItemValue).DataType;
                value = (dataItemValue as DataItemValue).DataValue;
            }
            // In all other cases the value will be primitive (double, bool, etc.,)
            else if (dataItemValue != null)
            {
                valueType = dataItemValue.GetType();
            }

            return value;
        }       
        #endregion Private Methods
    }
}
