namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// The data link lexer under the name the expression tree builder (LogicalExpression.Create)
    /// reads the token types from; the types are those of DataLinkExpression.g.
    /// </summary>
    public class DataLinkLexer : DataLinkExpressionLexer
    {
    }
}
