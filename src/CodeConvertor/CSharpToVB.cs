/*
 * Writes Visual Basic text from a parsed C# file. File emits Imports and sends members to M; M
 * recurses into types and passes bodies to S, which with For and Expr writes statements, while E,
 * Binary and Lambda write expressions and type names. The container field tells Mods which kind of
 * type encloses the member being written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using VB = Microsoft.CodeAnalysis.VisualBasic;

namespace CodeConvert.CodeConvertor;

/// <summary>
/// Shapes not matched below throw NotSupportedException, which Try turns into commented-out source.
/// </summary>
class CSharpToVB : Converter
{
    /// <summary>
    /// "Class", "Module", "Interface" or "Structure" while that type's members are written, and
    /// empty at file level.
    /// </summary>
    string container = "";

    protected override string File(SyntaxNode root)
    {
        var unit = (CompilationUnitSyntax)root;
        // "using System.Text;" becomes "Imports System.Text".
        return Lines(unit.Usings, n => "Imports " + E(((UsingDirectiveSyntax)n).Name)) + Lines(unit.Members, M);
    }

    /// <summary>
    /// The tail is the Visual Basic end line; If and Try pass an empty one so Else, Catch or
    /// Finally follows directly.
    /// </summary>
    string B(string head, IEnumerable<SyntaxNode> nodes, string tail, Func<SyntaxNode, string> convert = null) => Block(head, nodes, convert ?? S, tail);

    /// <summary>
    /// A lone statement becomes a one-item list, so "if (a) x();" and "if (a) { x(); }" convert
    /// alike.
    /// </summary>
    static IEnumerable<SyntaxNode> Stmts(StatementSyntax s) => s is BlockSyntax b ? b.Statements : new[] { s };

    /// <summary>
    /// Interface members lose all modifiers, and a member with no access word gets Private, C#'s
    /// default. static becomes Shared except on a type or in a Module; abstract becomes
    /// MustOverride on a member and MustInherit on a type. A word missing from ToVB throws.
    /// Example: "public static" in a class gives "Public Shared ".
    /// </summary>
    string Mods(SyntaxTokenList modifiers, bool type = false) => container == "Interface" && !type ? ""
        : (type || modifiers.Any(m => m.Text is "public" or "private" or "internal" or "protected") ? "" : "Private ") + string.Concat(modifiers.Select(m => m.Text switch
        {
            "static" => type || container == "Module" ? "" : "Shared ",
            "abstract" when !type => "MustOverride ",
            var w => ToVB[w] + " "
        }));

    /// <summary>
    /// "int n = 5" gives "n As Integer = 5", while "var n = 5" gives just "n = 5".
    /// </summary>
    string Declare(TypeSyntax type, VariableDeclaratorSyntax v) =>
        v.Identifier.ValueText + (type.IsVar ? "" : " As " + E(type)) + Opt(" = ", v.Initializer?.Value);

    /// <summary>
    /// "int x = 0" gives "Optional x As Integer = 0", and "out int y" gives "ByRef y As Integer".
    /// </summary>
    string Params(BaseParameterListSyntax list) => string.Join(", ", list.Parameters.Select(p =>
        (p.Default != null ? "Optional " : "") + (p.Modifiers.Any(m => m.Text is "ref" or "out") ? "ByRef " : "")
        + p.Identifier.ValueText + (p.Type == null ? "" : " As " + E(p.Type)) + Opt(" = ", p.Default?.Value)));

    static string TypeParams(TypeParameterListSyntax list) => list == null ? "" : $"(Of {string.Join(", ", list.Parameters.Select(p => p.Identifier.Text))})";

    /// <summary>
    /// ref, out and argument names are dropped.
    /// </summary>
    string Args(BaseArgumentListSyntax list) => string.Join(", ", list.Arguments.Select(a => E(a.Expression)));

    /// <summary>
    /// An arrow body becomes one line, with Return when the member returns a value; null means no
    /// body, as for abstract members, and callers then omit the End line.
    /// </summary>
    string Body(BlockSyntax block, ArrowExpressionClauseSyntax arrow, bool returns) =>
        block != null ? Indent(Lines(block.Statements, S)) : arrow != null ? Indent((returns ? "Return " : "") + Expr(arrow.Expression) + "\n") : null;

    /// <summary>
    /// "int a, b;" gives two field lines. A this or base initializer becomes a Me.New or MyBase.New
    /// first line.
    /// </summary>
    string M(SyntaxNode node) => node switch
    {
        BaseNamespaceDeclarationSyntax n => B("Namespace " + E(n.Name), n.Members, "End Namespace", M),
        EnumDeclarationSyntax e => B($"{Mods(e.Modifiers, true)}Enum {e.Identifier.Text}{Opt(" As ", e.BaseList?.Types[0].Type)}", e.Members, "End Enum",
            m => m is EnumMemberDeclarationSyntax x ? x.Identifier.ValueText + Opt(" = ", x.EqualsValue?.Value) : ""),
        TypeDeclarationSyntax t => Type(t),
        FieldDeclarationSyntax f => string.Join("\n", f.Declaration.Variables.Select(v => Mods(f.Modifiers) + Declare(f.Declaration.Type, v))),
        MethodDeclarationSyntax m => Method(m),
        ConstructorDeclarationSyntax c => $"{Mods(c.Modifiers)}Sub New({Params(c.ParameterList)})\n" + (c.Initializer == null ? ""
            : $"    {(c.Initializer.ThisOrBaseKeyword.IsKind(SyntaxKind.BaseKeyword) ? "MyBase" : "Me")}.New({Args(c.Initializer.ArgumentList)})\n") + Body(c.Body, c.ExpressionBody, false) + "End Sub",
        PropertyDeclarationSyntax p => Property(p),
        _ => throw new NotSupportedException()
    };

    string Type(TypeDeclarationSyntax t)
    {
        string kind = t is StructDeclarationSyntax ? "Structure" : t is InterfaceDeclarationSyntax ? "Interface" : t.Modifiers.Any(SyntaxKind.StaticKeyword) ? "Module" : "Class", outer = container;
        // Interfaces inherit every base; a class inherits a base unless the model resolves it to
        // an interface; a structure implements all of them.
        string head = $"{Mods(t.Modifiers, true)}{kind} {t.Identifier.Text}{TypeParams(t.TypeParameterList)}" + string.Concat((t.BaseList?.Types ?? default).Select(b =>
            (kind == "Interface" || kind == "Class" && Model.GetTypeInfo(b.Type).Type?.TypeKind != TypeKind.Interface ? "\n    Inherits " : "\n    Implements ") + E(b.Type)));
        // Set for the members and restored after, so a nested type leaves the modifiers of the
        // following members unchanged.
        container = kind;
        head = B(head, t.Members, "End " + kind, M);
        container = outer;
        return head;
    }

    string Method(MethodDeclarationSyntax m)
    {
        // Only a return type written "void" makes a Sub.
        string kind = m.ReturnType.ToString() == "void" ? "Sub" : "Function", body = Body(m.Body, m.ExpressionBody, kind == "Function");
        // A null body leaves just the signature, with no End line.
        return $"{Mods(m.Modifiers)}{kind} {m.Identifier.ValueText}{TypeParams(m.TypeParameterList)}({Params(m.ParameterList)}){(kind == "Sub" ? "" : " As " + E(m.ReturnType))}"
            + (body == null ? "" : $"\n{body}End {kind}");
    }

    string Property(PropertyDeclarationSyntax p)
    {
        // An expression-bodied property has no accessor list and acts as a lone getter.
        var accessors = p.AccessorList?.Accessors.Select(a => (a.Keyword.Text, a.Body, a.ExpressionBody)).ToList() ?? new() { ("get", null, p.ExpressionBody) };
        string head = $"{Mods(p.Modifiers)}{(accessors.All(a => a.Text == "get") ? "ReadOnly " : "")}Property {p.Identifier.ValueText} As {E(p.Type)}" + Opt(" = ", p.Initializer?.Value);
        // Without accessor bodies the property is automatic and only the head is written; Set
        // takes a value parameter of the property's type.
        return accessors.All(a => a.Body == null && a.ExpressionBody == null) ? head : head + "\n" + Indent(string.Concat(accessors.Select(a => a.Text == "get"
            ? $"Get\n{Body(a.Body, a.ExpressionBody, true)}End Get\n" : $"Set(value As {E(p.Type)})\n{Body(a.Body, a.ExpressionBody, false)}End Set\n"))) + "End Property";
    }

    // break and continue name the loop, or for break the switch, that they leave.
    static string Exit(SyntaxNode node, bool inSwitch) => node.Ancestors().Select(a => a switch
    {
        SwitchStatementSyntax when inSwitch => "Select",
        ForStatementSyntax or ForEachStatementSyntax => "For",
        WhileStatementSyntax or DoStatementSyntax => "Do",
        _ => null
    }).First(k => k != null);

    /// <summary>
    /// An else holding an if is written as "Else" plus that if, giving ElseIf, so the whole chain
    /// shares the one End If that S appends.
    /// </summary>
    string If(IfStatementSyntax i) => B($"If {E(i.Condition)} Then", Stmts(i.Statement), "")
        + (i.Else == null ? "" : i.Else.Statement is IfStatementSyntax e ? "Else" + If(e) : B("Else", Stmts(i.Else.Statement), ""));

    /// <summary>
    /// A switch section becomes one Case, or Case Else if any label is default, and its final break
    /// is dropped because Visual Basic cases never fall through. break exits the nearest loop or
    /// switch, and continue the nearest loop. A using must declare exactly one variable.
    /// </summary>
    string S(SyntaxNode node) => node switch
    {
        BlockSyntax b => Lines(b.Statements, S).TrimEnd('\n'),
        LocalDeclarationStatementSyntax d => string.Join("\n", d.Declaration.Variables.Select(v => (d.IsConst ? "Const " : "Dim ") + Declare(d.Declaration.Type, v))),
        ExpressionStatementSyntax e => Expr(e.Expression),
        IfStatementSyntax i => If(i) + "End If",
        SwitchStatementSyntax s => B($"Select Case {E(s.Expression)}", s.Sections, "End Select", x => x is SwitchSectionSyntax c
            ? B(c.Labels.Any(l => l is DefaultSwitchLabelSyntax) ? "Case Else" : "Case " + string.Join(", ", c.Labels.Select(l => E(((CaseSwitchLabelSyntax)l).Value))),
                c.Statements.Where(t => !(t is BreakStatementSyntax && t == c.Statements.Last())), "").TrimEnd('\n') : ""),
        ForStatementSyntax f => For(f),
        ForEachStatementSyntax f => B($"For Each {f.Identifier.ValueText}{(f.Type.IsVar ? "" : " As " + E(f.Type))} In {E(f.Expression)}", Stmts(f.Statement), "Next"),
        WhileStatementSyntax w => B($"Do While {E(w.Condition)}", Stmts(w.Statement), "Loop"),
        DoStatementSyntax d => B("Do", Stmts(d.Statement), $"Loop While {E(d.Condition)}"),
        TryStatementSyntax t => B("Try", t.Block.Statements, "") + string.Concat(t.Catches.Select(c => B(c.Declaration == null ? "Catch"
            : $"Catch {c.Declaration.Identifier.ValueText} As {E(c.Declaration.Type)}" + Opt(" When ", c.Filter?.FilterExpression), c.Block.Statements, "")))
            + (t.Finally == null ? "" : B("Finally", t.Finally.Block.Statements, "")) + "End Try",
        UsingStatementSyntax u => B("Using " + (u.Declaration != null ? Declare(u.Declaration.Type, u.Declaration.Variables.Single()) : E(u.Expression)), Stmts(u.Statement), "End Using"),
        ReturnStatementSyntax r => "Return" + Opt(" ", r.Expression),
        ThrowStatementSyntax t => "Throw" + Opt(" ", t.Expression),
        BreakStatementSyntax _ => "Exit " + Exit(node, true),
        ContinueStatementSyntax _ => "Continue " + Exit(node, false),
        _ => throw new NotSupportedException()
    };

    // for (int i = a; i < b; i++) and its kin.
    string For(ForStatementSyntax f)
    {
        var counter = f.Declaration.Variables.Single();
        var bound = (BinaryExpressionSyntax)f.Condition;
        // "i++" needs no Step, "i--" gives Step -1 and "i -= 2" Step -2; other incrementors throw,
        // as do a missing declaration or a counter that is not left of the comparison.
        string step = f.Incrementors.Single() switch
        {
            AssignmentExpressionSyntax a when a.OperatorToken.Text is "+=" or "-=" => $" Step {(a.OperatorToken.Text == "-=" ? "-" : "")}{E(a.Right)}",
            var x => x.ToString().Contains("++") ? "" : x.ToString().Contains("--") ? " Step -1" : throw new NotSupportedException()
        };
        if (bound.Left.ToString() != counter.Identifier.Text)
            throw new NotSupportedException();
        // To is inclusive, so "for (int i = 0; i < n; i++)" becomes "For i As Integer = 0 To n -
        // 1".
        var last = E(bound.Right) + bound.OperatorToken.Text switch { "<" => " - 1", ">" => " + 1", "<=" or ">=" => "", _ => throw new NotSupportedException() };
        return B($"For {Declare(f.Declaration.Type, counter)} To {last}{step}", Stmts(f.Statement), "Next");
    }

    // Assignments, ++ and -- are statements in Visual Basic.
    string Expr(ExpressionSyntax e) => e switch
    {
        AssignmentExpressionSyntax a => $"{E(a.Left)} {ToVB[a.OperatorToken.Text]} {E(a.Right)}",
        PostfixUnaryExpressionSyntax p => $"{E(p.Operand)} {p.OperatorToken.Text[0]}= 1",
        PrefixUnaryExpressionSyntax p when p.OperatorToken.Text is "++" or "--" => $"{E(p.Operand)} {p.OperatorToken.Text[0]}= 1",
        _ => E(e)
    };

    string Binary(BinaryExpressionSyntax b)
    {
        string left = E(b.Left), right = E(b.Right);
        // Integral division becomes \ because Visual Basic's / always gives a fraction, and + with
        // a string result becomes &. Comparisons with null on the right use Is Nothing. The rest
        // map through ToVB, so && gives AndAlso.
        return b.Kind() switch
        {
            SyntaxKind.CoalesceExpression => $"If({left}, {right})",
            SyntaxKind.IsExpression => $"TypeOf {left} Is {right}",
            SyntaxKind.AsExpression => $"TryCast({left}, {right})",
            SyntaxKind.EqualsExpression when b.Right.IsKind(SyntaxKind.NullLiteralExpression) => $"{left} Is Nothing",
            SyntaxKind.NotEqualsExpression when b.Right.IsKind(SyntaxKind.NullLiteralExpression) => $"{left} IsNot Nothing",
            SyntaxKind.DivideExpression when Integral(b.Left) && Integral(b.Right) => $"{left} \\ {right}",
            SyntaxKind.AddExpression when Model.GetTypeInfo(b).Type?.SpecialType == SpecialType.System_String => $"{left} & {right}",
            _ => $"{left} {ToVB[b.OperatorToken.Text]} {right}"
        };
    }

    string Lambda(LambdaExpressionSyntax l)
    {
        // The lambda's method symbol decides Sub; an unresolved lambda is written as a Function.
        bool sub = (Model.GetSymbolInfo(l).Symbol as IMethodSymbol)?.ReturnsVoid == true;
        string parameters = l is SimpleLambdaExpressionSyntax s ? s.Parameter.Identifier.ValueText : Params(((ParenthesizedLambdaExpressionSyntax)l).ParameterList);
        // A Sub body passes through Expr, so "x => n++" gives "Sub(x) n += 1"; a block body
        // throws.
        return $"{(sub ? "Sub" : "Function")}({parameters}) {(sub ? Expr((ExpressionSyntax)l.Body) : E(l.Body))}";
    }

    /// <summary>
    /// Number maps the prefix and suffix, so 1.5M gives 1.5D. Array sizes are lengths but Visual
    /// Basic takes the last index, so "new int[5]" gives "New Integer(5 - 1) {}". A ! or ~ inside a
    /// binary expression is parenthesized, since Not binds more loosely than comparison.
    /// </summary>
    protected override string E(SyntaxNode node) => node switch
    {
        LiteralExpressionSyntax l => l.Token.Value is string || l.Token.Value is char ? VB.SymbolDisplay.FormatPrimitive(l.Token.Value, true, false)
            : l.IsKind(SyntaxKind.NumericLiteralExpression) ? Number(l.Token.Text, "&H", "M:D D:R U:UI LU:UL") : ToVB[l.Token.Text],
        InstanceExpressionSyntax _ => ToVB[node.ToString()],
        IdentifierNameSyntax id => id.Identifier.ValueText,
        GenericNameSyntax g => $"{g.Identifier.ValueText}(Of {string.Join(", ", g.TypeArgumentList.Arguments.Select(E))})",
        QualifiedNameSyntax q => $"{E(q.Left)}.{E(q.Right)}",
        PredefinedTypeSyntax p => ToVB[p.Keyword.Text],
        ArrayTypeSyntax a => E(a.ElementType) + "()",
        NullableTypeSyntax n => E(n.ElementType) + "?",
        MemberAccessExpressionSyntax m => $"{E(m.Expression)}.{E(m.Name)}",
        InvocationExpressionSyntax i => $"{E(i.Expression)}({Args(i.ArgumentList)})",
        ElementAccessExpressionSyntax a => $"{E(a.Expression)}({Args(a.ArgumentList)})",
        ObjectCreationExpressionSyntax o => $"New {E(o.Type)}({(o.ArgumentList == null ? "" : Args(o.ArgumentList))})" + (o.Initializer == null ? "" : " From " + E(o.Initializer)),
        ArrayCreationExpressionSyntax a => $"New {E(a.Type.ElementType)}({string.Join(", ", a.Type.RankSpecifiers[0].Sizes.Where(s => !(s is OmittedArraySizeExpressionSyntax)).Select(s => E(s) + " - 1"))}) "
            + (a.Initializer == null ? "{}" : E(a.Initializer)),
        ImplicitArrayCreationExpressionSyntax a => E(a.Initializer),
        InitializerExpressionSyntax i => $"{{{string.Join(", ", i.Expressions.Select(E))}}}",
        BinaryExpressionSyntax b => Binary(b),
        PrefixUnaryExpressionSyntax p when p.OperatorToken.Text is "!" or "~" => p.Parent is BinaryExpressionSyntax ? $"(Not {E(p.Operand)})" : "Not " + E(p.Operand),
        PrefixUnaryExpressionSyntax p => ToVB[p.OperatorToken.Text] + E(p.Operand),
        ParenthesizedExpressionSyntax p => $"({E(p.Expression)})",
        CastExpressionSyntax c => $"CType({E(c.Expression)}, {E(c.Type)})",
        ConditionalExpressionSyntax c => $"If({E(c.Condition)}, {E(c.WhenTrue)}, {E(c.WhenFalse)})",
        TypeOfExpressionSyntax t => $"GetType({E(t.Type)})",
        LambdaExpressionSyntax l => Lambda(l),
        _ => throw new NotSupportedException()
    };
}
