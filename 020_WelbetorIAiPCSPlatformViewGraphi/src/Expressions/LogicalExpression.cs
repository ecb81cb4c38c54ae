/*
 * Builds an object tree from the ANTLR CommonTree produced for a DataLink expression, walking it
 * recursively from the root. Leaf tokens become ValueItem objects tagged with a value type.
 * Operator tokens become BinaryExpression or UnaryExpression, and their operands come from
 * recursive Create calls on the child nodes. Function tokens become FunctionCallExpression
 * objects, whose ValueItem parameters are cut from the token text with the DataLinkStaticHelper
 * methods. Blank and unrecognised tokens give null, so a built tree can hold null operands, and
 * Accept then passes each node to a LogicalExpressionVisitor.
 */
using System.Diagnostics.CodeAnalysis;
using Antlr.Runtime.Tree;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using DataLinkConfigurationManager = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration.DataLinkConfigurationManager;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    using System;

    /// <summary>
    /// Logical Expression is an abstract class on which the other expression tree to inherit from.
    /// </summary>
    public abstract class LogicalExpression
    {
        /// <summary>
        /// Read from configuration once, when the type is initialized, and shared by every Create
        /// call. The Dialog and Property cases use it to join a data item name with a suffix or
        /// property name.
        /// </summary>
        private static string itemSeparator = DataLinkConfigurationManager.GetConfigItem(
                DataLinkConstants.ConfigsDataItemFormats,
                DataLinkConstants.ConfigsDataItemSeparator).Data;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalExpression"/> class.
        /// </summary>
        protected LogicalExpression()
        {
        }

        /// <summary>
        /// Creates the specified expression tree.
        /// </summary>
        /// <param name="expressionTree">
        /// An expression tree.
        /// </param>
        /// <returns>
        /// A operand.
        /// </returns>
        public static LogicalExpression Create(CommonTree expressionTree)
        {
            // The recursive operand calls below pass child nodes here, so a null child also ends
            // at this guard and becomes a null operand rather than an exception.
            if (expressionTree == null)
            {
                Logger.Instance.Debug("LogicalExpression.Create : Null CommonTree");
                return null;
            }

            // Declared once before the switch so that the function cases can reuse them, because
            // all case sections share the switch block's scope.
            LogicalExpression[] parameters = null;
            string[] functionConfigs = null;
            string dataItem = string.Empty;
            
            // Each case returns directly, so no case falls through into another except the two
            // Dialog tokens, which share one body.
            switch (expressionTree.Type)
            {
                // Expression for data item.
                case DataLinkLexer.Id:
                    // The identifier text is stored as the data item name; it is not resolved or
                    // validated here.
                    return new ValueItem(expressionTree.Text, ValueItemType.DataItem);

                // Expression for integer.
                case DataLinkLexer.Integer:
                    // Literal tokens keep their raw token text; only the ValueItemType tag records
                    // how later code must read it, for example Integer for "42" and Float for
                    // "4.2".
                    return new ValueItem(expressionTree.Text, ValueItemType.Integer);

                // Expression for float number.
                case DataLinkLexer.Number:
                    return new ValueItem(expressionTree.Text, ValueItemType.Float);

                // Expression for hexadecimal value.
                case DataLinkLexer.Hex:
                    return new ValueItem(expressionTree.Text, ValueItemType.Hex);

                // Expression for string.
                case DataLinkLexer.String:
                    return new ValueItem(expressionTree.Text, ValueItemType.String);

                // Expression for true.
                case DataLinkLexer.True:
                    return new ValueItem(expressionTree.Text, ValueItemType.BooleanTrue);

                // Expresion for false.
                case DataLinkLexer.False:
                    return new ValueItem(expressionTree.Text, ValueItemType.BooleanFalse);

                // Expression for logical OR.
                case DataLinkLexer.Or:
                    // Every binary case maps child 0 to the left operand and child 1 to the right
                    // operand, and keeps the token text as the operator symbol. Or and CircuitOr
                    // differ only in the BinaryExpressionType they record.
                    return new BinaryExpression(
                        BinaryExpressionType.Or,
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for logical circuit OR.
                case DataLinkLexer.CircuitOr:
                    return new BinaryExpression(
                        BinaryExpressionType.CircuitOr,
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for logical AND.
                case DataLinkLexer.And:
                    return new BinaryExpression(
                        BinaryExpressionType.And, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for logical circuit AND.
                case DataLinkLexer.CircuitAnd:
                    return new BinaryExpression(
                        BinaryExpressionType.CircuitAnd, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for equal.
                case DataLinkLexer.Equal:
                    return new BinaryExpression(
                        BinaryExpressionType.Equal, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for not equal.
                case DataLinkLexer.NotEqual:
                    return new BinaryExpression(
                        BinaryExpressionType.NotEqual, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for lesser than.
                case DataLinkLexer.LesserThan:
                    return new BinaryExpression(
                        BinaryExpressionType.Lesser, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for lesser or equal.
                case DataLinkLexer.LesserOrEqual:
                    return new BinaryExpression(
                        BinaryExpressionType.LesserOrEqual, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for greater than.
                case DataLinkLexer.GreaterThan:
                    return new BinaryExpression(
                        BinaryExpressionType.Greater, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for greater or equal.
                case DataLinkLexer.GreaterOrEqual:
                    return new BinaryExpression(
                        BinaryExpressionType.GreaterOrEqual, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for plus.
                case DataLinkLexer.Plus:
                    return new BinaryExpression(
                        BinaryExpressionType.Plus, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for minus.
                case DataLinkLexer.Minus:
                    return new BinaryExpression(
                        BinaryExpressionType.Minus, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for times.
                case DataLinkLexer.Star:
                    return new BinaryExpression(
                        BinaryExpressionType.Times, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for division.
                case DataLinkLexer.Division:
                    return new BinaryExpression(
                        BinaryExpressionType.Div, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for modular.
                case DataLinkLexer.Percentage:
                    return new BinaryExpression(
                        BinaryExpressionType.Modulo, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for bit setting.
                case DataLinkLexer.BitOr:
                    return new BinaryExpression(
                        BinaryExpressionType.BitOr, 
                        expressionTree.Text, 
                        Create((CommonTree)expressionTree.GetChild(0)),
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for bit-resetting.
                case DataLinkLexer.BitAnd:
                    return new BinaryExpression(
                        BinaryExpressionType.BitAnd,
                        expressionTree.Text,  
                        Create((CommonTree)expressionTree.GetChild(0)), 
                        Create((CommonTree)expressionTree.GetChild(1)));

                // Expression for unary plus.
                case DataLinkLexer.UnaryP:
                    // Unary cases read only child 0 and, unlike binary cases, store no operator
                    // symbol.
                    return new UnaryExpression(
                        UnaryExpressionType.UnaryAdd, 
                        Create((CommonTree)expressionTree.GetChild(0)));

                // Expression for unary negation.
                case DataLinkLexer.UnaryN:
                    return new UnaryExpression(
                        UnaryExpressionType.Negate, 
                        Create((CommonTree)expressionTree.GetChild(0)));

                // Expression for logical NOT.
                case DataLinkLexer.Not:
                    return new UnaryExpression(
                        UnaryExpressionType.Not,
                        Create((CommonTree)expressionTree.GetChild(0)));

                // Blank expression.
                case DataLinkLexer.Blank:
                    // A blank expression gives null without logging, unlike the null tree guard
                    // above.
                    return null;

                // Expression for @DATA(...).
                case DataLinkLexer.DataFunction:
                    // GetFunctionContent takes the text between the first opening bracket and the
                    // last closing bracket, and RemoveStartEndQuotes trims it and strips one pair
                    // of surrounding quotes. Content such as ` "Tank1.Level" ` becomes
                    // Tank1.Level.
                    dataItem = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(expressionTree.Text));
                    parameters = new LogicalExpression[1];
                    parameters[0] = new ValueItem(dataItem, ValueItemType.DataItem);
                    return new FunctionCallExpression(FunctionCallExpressionType.Data, parameters);

                // Expression for @DIALOG(...).
                case DataLinkLexer.DialogO:
                case DataLinkLexer.DialogT:
                    // The raw content is taken here, and quote handling depends on which of the
                    // two Dialog tokens matched. The configured suffix is read on every call, not
                    // cached like itemSeparator.
                    dataItem = DataLinkStaticHelper.GetFunctionContent(expressionTree.Text);
                    string specifier = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataItemFormats, DataLinkConstants.ConfigsDialogStatusSuffix).Data;
                    string initValue = string.Empty;
                    if (DataLinkLexer.DialogT == expressionTree.Type)
                    {
                        // The split happens at the last separator, and the text after it starts
                        // one character past the separator index. If the separator is missing or
                        // is the first character, both parts stay empty strings.
                        string[] items = DataLinkStaticHelper.ExtractFunctionParameter(dataItem, DataLinkConstants.FunctionParameterSeparator);
                        dataItem = items[0];
                        initValue = items[1];
                    }
                    else
                    {
                        // The DialogO form takes no initial value, so initValue stays empty and
                        // only the quotes are removed.
                        dataItem = DataLinkStaticHelper.RemoveStartEndQuotes(dataItem);
                    }

                    // With data item Pump1 and initial value 0, the result is Pump1, then the
                    // separator, then the dialog suffix, then 0. In the DialogO form the trailing
                    // initial value part is empty.
                    dataItem = dataItem + itemSeparator + specifier + initValue;
                    
                    parameters = new LogicalExpression[1];
                    parameters[0] = new ValueItem(dataItem, ValueItemType.DataItem);
                    return new FunctionCallExpression(FunctionCallExpressionType.Dialog, parameters);

                // Expression for @INITIAL_DATA(...).
                case DataLinkLexer.InitialDataFunction:
                    // Handled like @DATA, with the same quote and space removal; only the function
                    // type differs.
                    dataItem = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(expressionTree.Text));
                    parameters = new LogicalExpression[1];
                    parameters[0] = new ValueItem(dataItem, ValueItemType.DataItem);
                    return new FunctionCallExpression(FunctionCallExpressionType.InitialData, parameters);

                // Expression for @PROPERTY(...).
                case DataLinkLexer.PropertyFunction:
                    // The content is split at its last parameter separator, and both parts are
                    // trimmed and unquoted. Content such as `"Obj" <separator> "Color"` becomes
                    // Obj, then itemSeparator, then Color. Without a separator, both parts are
                    // empty and only itemSeparator remains.
                    functionConfigs = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(expressionTree.Text), DataLinkConstants.FunctionParameterSeparator);
                    dataItem = functionConfigs[0] + itemSeparator + functionConfigs[1];
                    parameters = new LogicalExpression[1];
                    parameters[0] = new ValueItem(dataItem, ValueItemType.DataItem);
                    return new FunctionCallExpression(FunctionCallExpressionType.Property, parameters);

                // Expression for @TIME(...).
                case DataLinkLexer.TimeO:
                    // @TIME has no parameters, so a null array is passed rather than an empty one.
                    return new FunctionCallExpression(FunctionCallExpressionType.Time, null);

                // Expression for @GN(...).
                case DataLinkLexer.GnFunction:
                    parameters = new LogicalExpression[1];
                    // Unlike @DATA, the GN content is only trimmed; surrounding quotes are not
                    // removed.
                    parameters[0] = new ValueItem(DataLinkStaticHelper.GetFunctionContent(expressionTree.Text).Trim(), ValueItemType.DataItem);
                    return new FunctionCallExpression(FunctionCallExpressionType.GN, parameters);

                // Expression for @Window(...).
                case DataLinkLexer.DLCWindow:
                    // The bracket content is kept as is, with no trimming or quote removal, and
                    // tagged as a DLCWindow value.
                    dataItem = DataLinkStaticHelper.GetFunctionContent(string.Copy(expressionTree.Text));
                    parameters = new LogicalExpression[1];
                    parameters[0] = new ValueItem(dataItem, ValueItemType.DLCWindow);
                    return new FunctionCallExpression(FunctionCallExpressionType.iPCS_DLC_WINDOW, parameters);
                    
                // Expression for @Tag(...).
                case DataLinkLexer.DLCTag:
                    // The same handling as the Window case, tagged as a DLCTag value instead.
                    dataItem = DataLinkStaticHelper.GetFunctionContent(string.Copy(expressionTree.Text));
                    parameters = new LogicalExpression[1];
                    parameters[0] = new ValueItem(dataItem, ValueItemType.DLCTag);
                    return new FunctionCallExpression(FunctionCallExpressionType.iPCS_DLC_TAG, parameters);

                // Expression for @DLC_DATA(...).
                case DataLinkLexer.DLCData:                     
                    // This is the only case that builds two parameters. The part before the last
                    // separator becomes the data item and the part after it becomes the text
                    // specifier, both trimmed and unquoted.
                    functionConfigs = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(expressionTree.Text), DataLinkConstants.FunctionParameterSeparator);                    
                    parameters = new LogicalExpression[2];
                    parameters[0] = new ValueItem(functionConfigs[0], ValueItemType.DataItem);
                    parameters[1] = new ValueItem(functionConfigs[1], ValueItemType.String); // Adding Newly Supported Text Specifier.                     
                    return new FunctionCallExpression(FunctionCallExpressionType.iPCSDLCData, parameters);  

                // Any token type not listed above is dropped without logging and gives null, just
                // like a blank expression.
                default:
                    return null;
            }
        }

        /// <summary>
        /// This method will be invoked by the visitor, so the operand will have access to the visotr.
        /// </summary>
        /// <param name="visitor">
        /// An object of logical operation visitor.
        /// </param>
        public virtual void Accept(LogicalExpressionVisitor visitor)
        {
            // Here this has the static type LogicalExpression, so the Visit(LogicalExpression)
            // overload is chosen when compiled. Subclasses such as BinaryExpression must override
            // Accept to reach their own typed overload.
            visitor.Visit(this);
        }
    }
}
