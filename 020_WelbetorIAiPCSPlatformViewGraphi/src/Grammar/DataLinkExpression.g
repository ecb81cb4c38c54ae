/*
 * Data link expression language: the text of simple links, advance links, conditions and
 * actions. The parser builds the CommonTree that LogicalExpression.Create, the run-time
 * controller and the subscribers walk; token types are pinned by DataLinkTokens.tokens, because
 * DataSourceSubscriber, RuntimeAckManager and PropertyPageCommon compare them as literals.
 *
 * Generate (Debian's antlr3, CSharp3 target), from this folder:
 *   antlr3 -lib . DataLinkExpression.g
 */
grammar DataLinkExpression;

options
{
    language = CSharp3;
    output = AST;
    ASTLabelType = CommonTree;
    tokenVocab = DataLinkTokens;
}

@lexer::namespace { Welbetor.IA.iPCS.Platform.View.Graphic.DataLink }
@parser::namespace { Welbetor.IA.iPCS.Platform.View.Graphic.DataLink }

@lexer::members
{
    // A bad character is an error of the whole expression: callers catch RecognitionException.
    public override void ReportError(RecognitionException e)
    {
        throw e;
    }

    // Words of the language are matched without regard to case; any other word is a data item.
    private static int WordType(string text)
    {
        switch (text.ToUpperInvariant())
        {
            case "AND": return And;
            case "OR": return Or;
            case "NOT": return Not;
            case "TRUE": return True;
            case "FALSE": return False;
            default: return Id;
        }
    }

    // A function call is one token; its name, without regard to case, gives its type.
    private int FunctionType(string text)
    {
        int open = text.IndexOf('(');
        string name = text.Substring(1, open - 1).Trim().ToUpperInvariant();
        bool twoParameters = text.IndexOf(',', open) > -1;
        switch (name)
        {
            case "DATA": return DataFunction;
            case "INITIAL_DATA": return InitialDataFunction;
            case "PROPERTY": return PropertyFunction;
            case "DIALOG": return twoParameters ? DialogT : DialogO;
            case "TIME": return TimeO;
            case "GN": return GnFunction;
            case "WINDOW":
            case "IPCS_DLC_WINDOW": return DLCWindow;
            case "TAG":
            case "IPCS_DLC_TAG": return DLCTag;
            case "DLC_DATA":
            case "IPCS_DLC_DATA": return DLCData;
            default: throw new NoViableAltException(name, 0, 0, input);
        }
    }
}

@parser::members
{
    // The parser does not recover: a bad expression ends in a RecognitionException for the caller.
    public override void ReportError(RecognitionException e)
    {
        throw e;
    }

    protected override object RecoverFromMismatchedToken(IIntStream input, int ttype, BitSet follow)
    {
        throw new MismatchedTokenException(ttype, input);
    }
}

@rulecatch
{
    catch (RecognitionException)
    {
        throw;
    }
}

public expression
    :   logicalOr EOF -> logicalOr
    |   EOF -> Blank
    ;

logicalOr
    :   logicalAnd ((Or^ | CircuitOr^) logicalAnd)*
    ;

logicalAnd
    :   equality ((And^ | CircuitAnd^) equality)*
    ;

equality
    :   relational ((Equal^ | NotEqual^) relational)*
    ;

relational
    :   bitOr ((LesserThan^ | LesserOrEqual^ | GreaterThan^ | GreaterOrEqual^) bitOr)*
    ;

bitOr
    :   bitAnd (BitOr^ bitAnd)*
    ;

bitAnd
    :   additive (BitAnd^ additive)*
    ;

additive
    :   multiplicative ((Plus^ | Minus^) multiplicative)*
    ;

multiplicative
    :   unary ((Star^ | Division^ | Percentage^) unary)*
    ;

unary
    :   Plus unary -> ^(UnaryP unary)
    |   Minus unary -> ^(UnaryN unary)
    |   Not^ unary
    |   primary
    ;

primary
    :   LParen logicalOr RParen -> logicalOr
    |   Id
    |   Integer
    |   Number
    |   Hex
    |   String
    |   True
    |   False
    |   DataFunction
    |   InitialDataFunction
    |   PropertyFunction
    |   DialogO
    |   DialogT
    |   TimeO
    |   GnFunction
    |   DLCWindow
    |   DLCTag
    |   DLCData
    ;

// Lexer

CircuitOr : '||' ;
CircuitAnd : '&&' ;
BitOr : '|' ;
BitAnd : '&' ;
Equal : '=' '='? ;
NotEqual : '!=' | '<>' ;
LesserOrEqual : '<=' ;
GreaterOrEqual : '>=' ;
LesserThan : '<' ;
GreaterThan : '>' ;
Not : '!' ;
Plus : '+' ;
Minus : '-' ;
Star : '*' ;
Division : '/' ;
Percentage : '%' ;
LParen : '(' ;
RParen : ')' ;

String : '"' (~'"')* '"' ;

Integer
    :   '0' ('x' | 'X') HexDigit+ { $type = Hex; }
    |   Digit+ ('.' Digit* Exponent? { $type = Number; } | Exponent { $type = Number; })?
    |   '.' Digit+ Exponent? { $type = Number; }
    ;

Id : IdStart IdPart* { $type = WordType($text); } ;

Function : '@' IdStart+ (' ' | '\t')* Arguments { $type = FunctionType($text); } ;

WS : (' ' | '\t' | '\r' | '\n')+ { $channel = Hidden; } ;

fragment Arguments : '(' (~('(' | ')' | '"') | String | Arguments)* ')' ;
fragment IdStart : 'a'..'z' | 'A'..'Z' | '_' | '$' ;
fragment IdPart : IdStart | Digit | '.' | '@' | '#' ;
fragment Digit : '0'..'9' ;
fragment HexDigit : Digit | 'a'..'f' | 'A'..'F' ;
fragment Exponent : ('e' | 'E') ('+' | '-')? Digit+ ;
