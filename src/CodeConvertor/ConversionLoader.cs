/*
 * Converts source text between Visual Basic and C#. Each public method parses the text and hands
 * the tree to a new converter; Run either writes the parse errors as comments or builds a semantic
 * model and calls File. Subclasses walk members by M, statements by S and expressions by E,
 * writing lists through Lines, which carries comments across and leaves failing nodes commented
 * out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.VisualBasic;
using Microsoft.CodeAnalysis.VisualBasic.Syntax;
using CS = Microsoft.CodeAnalysis.CSharp;

namespace CodeConvert.CodeConvertor;

/// <summary>
/// A new converter per call, since each holds per-run state: the model, the copied comments and its
/// enclosing-type field.
/// </summary>
public static class ConversionLoader
{
    public static string ConvertVBToCSharp(string code) => new VBToCSharp().Run(VisualBasicSyntaxTree.ParseText(code));

    public static string ConvertCSharpToVB(string code) => new CSharpToVB().Run(CS.CSharpSyntaxTree.ParseText(code));
}

// Each way converts members by M, statements by S, expressions and type names by E.
abstract class Converter
{
    // Visual Basic and C# words that map one to one; where a word stands twice, its first pair counts.
    const string Words = "Integer int Long long Short short Byte byte Boolean bool String string Object object Double double Single float Decimal decimal Char char Date DateTime " +
        "Public public Private private Friend internal Protected protected Shared static Overridable virtual Overrides override MustInherit abstract MustOverride abstract " +
        "NotInheritable sealed NotOverridable sealed Partial partial ReadOnly readonly Const const True true False false Nothing null Me this MyBase base " +
        "= == <> != Is == IsNot != < < > > <= <= >= >= + + - - * * / / \\ / Mod % & + And & Or | Xor ^ AndAlso && OrElse || Not ! Not ~ " +
        "= = += += -= -= *= *= /= /= \\= /= &= +=";

    /// <summary>
    /// ToCSharp ignores case as Visual Basic keywords do, so "integer" maps to int; ToVB is
    /// case-sensitive. A missing word throws KeyNotFoundException, which Try catches.
    /// </summary>
    protected static readonly Dictionary<string, string> ToCSharp = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase), ToVB = new Dictionary<string, string>();

    static Converter()
    {
        var w = Words.Split(' ');
        // Even indexes hold Visual Basic words. Walking backwards makes a word's first pair win:
        // ToVB["=="] ends as "=", not Is, and ToCSharp["Not"] ends as !.
        for (int i = w.Length - 2; i >= 0; i -= 2)
        {
            ToCSharp[w[i]] = w[i + 1];
            ToVB[w[i + 1]] = w[i];
        }
    }

    /// <summary>
    /// Only the assembly holding object is referenced, so types from other assemblies stay
    /// unresolved and checks such as Integral answer false for them.
    /// </summary>
    static readonly MetadataReference[] References = { MetadataReference.CreateFromFile(typeof(object).Assembly.Location) };

    /// <summary>
    /// Tokens whose leading comments are already written. A lone if body's next token is also the
    /// next statement's first token, and the set stops those comments from appearing twice.
    /// </summary>
    readonly HashSet<SyntaxToken> commented = new HashSet<SyntaxToken>();
    /// <summary>
    /// Set only when parsing gave no errors, which is the only case in which File runs.
    /// </summary>
    protected SemanticModel Model;

    /// <summary>
    /// // when writing C#, ' when writing Visual Basic.
    /// </summary>
    string Remark => this is VBToCSharp ? "//" : "'";

    protected abstract string File(SyntaxNode root);

    protected abstract string E(SyntaxNode node);

    /// <summary>
    /// Opt(" = ", null) is empty, so missing initializers drop out together with their prefix.
    /// </summary>
    protected string Opt(string prefix, SyntaxNode node) => node == null ? "" : prefix + E(node);

    public string Run(SyntaxTree tree)
    {
        // Warnings do not stop conversion.
        var errors = tree.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error).ToList();
        if (errors.Count == 0)
            Model = (tree is VisualBasicSyntaxTree ? VisualBasicCompilation.Create("Code", new[] { tree }, References) : (Compilation)CS.CSharpCompilation.Create("Code", new[] { tree }, References)).GetSemanticModel(tree);
        return (errors.Count > 0 ? string.Concat(errors.Select(d => $"{Remark} Line {d.Location.GetLineSpan().StartLinePosition.Line + 1}: {d.GetMessage()}\n")) : File(tree.GetRoot())).Replace("\n", Environment.NewLine);
    }

    // Each node on lines of its own after the comments before it, and the comments before the block's end.
    protected string Lines(IEnumerable<SyntaxNode> nodes, Func<SyntaxNode, string> convert) =>
        string.Concat(nodes.Select(n => Comments(n.GetFirstToken()) + Try(n, convert) + "\n")) + (nodes.Any() ? Comments(nodes.Last().GetLastToken().GetNextToken()) : "");

    /// <summary>
    /// Head and tail stay at the current level, and the nodes go one level in.
    /// </summary>
    protected string Block(string head, IEnumerable<SyntaxNode> nodes, Func<SyntaxNode, string> convert, string tail) => head + "\n" + Indent(Lines(nodes, convert)) + tail;

    /// <summary>
    /// The lookahead needs a character, so blank lines get no spaces; each nested call adds one
    /// level.
    /// </summary>
    protected static string Indent(string lines) => Regex.Replace(lines, "^(?=.)", "    ", RegexOptions.Multiline);

    string Try(SyntaxNode node, Func<SyntaxNode, string> convert)
    {
        try
        {
            return convert(node);
        }
        catch (Exception)
        {
            // Any failure, whether an unsupported shape, a bad cast or a missing word, keeps the
            // node's source as "Not converted:" comments, so the rest still converts.
            return string.Join("\n", node.ToString().Split('\n').Select(line => $"{Remark} Not converted: {line.Trim()}"));
        }
    }

    /// <summary>
    /// Only single-line comments are copied, with their leading ' or / characters swapped for the
    /// output marker: "// note" becomes "' note".
    /// </summary>
    string Comments(SyntaxToken token) => !commented.Add(token) ? "" : string.Concat(token.LeadingTrivia.Select(t => t.ToString())
        .Where(t => (t.StartsWith("'") || t.StartsWith("//")) && !t.Contains("\n")).Select(t => Remark + t.TrimStart('\'', '/') + "\n"));

    /// <summary>
    /// True for the signed and unsigned integer types, sbyte through ulong.
    /// </summary>
    protected bool Integral(SyntaxNode e) => Model.GetTypeInfo(e).Type?.SpecialType is >= SpecialType.System_SByte and <= SpecialType.System_UInt64;

    // A number with the other language's hex prefix and suffix: the map's "D:M" makes VB's D C#'s M.
    protected static string Number(string text, string hex, string map)
    {
        // A hex literal keeps its digits and suffix and only swaps the prefix: 0xFF gives &HFF.
        if (text.StartsWith("&H") || text.StartsWith("0x"))
            return hex + text.Substring(2);
        // Splits at the last digit: "1.5M" gives "1.5" and "M".
        var m = Regex.Match(text, @"^(.*\d)(\D*)$");
        // The upper-cased suffix is looked up as a " key:value " entry; padding the map lets its
        // first and last entries match. An empty value drops the suffix.
        var suffix = Regex.Match(" " + map + " ", $" {m.Groups[2].Value.ToUpperInvariant()}:(\\S*) ");
        // An unmapped suffix stays as written: "5L" stays "5L".
        return m.Groups[1].Value + (suffix.Success ? suffix.Groups[1].Value : m.Groups[2].Value);
    }
}

class VBToCSharp : Converter
{
    /// <summary>
    /// True inside a Module, whose members Mods then makes static.
    /// </summary>
    bool inModule;

    protected override string File(SyntaxNode root)
    {
        var unit = (CompilationUnitSyntax)root;
        // Each namespace of an Imports line gets its own using; a clause that is not a plain name
        // fails the cast.
        return Lines(unit.Imports, n => string.Join("\n", ((ImportsStatementSyntax)n).ImportsClauses.Select(c => $"using {E(((SimpleImportsClauseSyntax)c).Name)};"))) + Lines(unit.Members, M);
    }

    /// <summary>
    /// Callers prefix else, catch and finally with \n so they start after the closing brace.
    /// </summary>
    string B(string head, IEnumerable<SyntaxNode> nodes, Func<SyntaxNode, string> convert = null) => Block(head + "\n{", nodes, convert ?? S, "}");

    string Mods(SyntaxTokenList modifiers, string access)
    {
        // Words without an entry, such as Dim, are dropped.
        var words = modifiers.Select(m => ToCSharp.TryGetValue(m.Text, out var w) ? w + " " : "").ToList();
        if (!words.Any(w => w is "public " or "private " or "internal " or "protected "))
            words.Insert(0, access);
        // Module members become static except const, which C# already treats as static: "Dim x As
        // Integer" in a Module gives "private static int x;".
        return string.Concat(words) + (inModule && !words.Contains("const ") ? "static " : "");
    }

    /// <summary>
    /// "As New Foo()" gives Foo.
    /// </summary>
    string AsType(AsClauseSyntax clause) => clause is AsNewClauseSyntax n ? E(((ObjectCreationExpressionSyntax)n.NewExpression).Type) : E(((SimpleAsClauseSyntax)clause).Type);

    // VB gives an array's last index, C# its length.
    string Declare(VariableDeclaratorSyntax d, ModifiedIdentifierSyntax name, string none)
    {
        // none is null for fields, which leaves no initializer, and "default" for locals, so every
        // local starts assigned.
        string init = d.Initializer != null ? E(d.Initializer.Value) : d.AsClause is AsNewClauseSyntax n ? E(n.NewExpression)
            : name.ArrayBounds != null ? $"new {AsType(d.AsClause)}[{Bounds(name.ArrayBounds)}]" : none;
        // "Dim a(4) As Integer" gives "int[] a = new int[4 + 1]"; with no As clause the type is
        // var.
        return (d.AsClause == null ? "var" : AsType(d.AsClause) + (name.ArrayBounds != null || name.ArrayRankSpecifiers.Any() ? "[]" : "") + name.Nullable.Text)
            + " " + name.Identifier.Text + (init == null ? "" : " = " + init);
    }

    /// <summary>
    /// A Visual Basic bound is a last index, so one is added to get a C# length.
    /// </summary>
    string Bounds(ArgumentListSyntax bounds) => string.Join(", ", bounds.Arguments.Select(a => E(a.GetExpression()) + " + 1"));

    /// <summary>
    /// "ByRef x As Integer" gives "ref int x"; ByVal adds nothing.
    /// </summary>
    string Params(ParameterListSyntax list) => list == null ? "" : string.Join(", ", list.Parameters.Select(p =>
        (p.Modifiers.Any(SyntaxKind.ByRefKeyword) ? "ref " : "") + (p.AsClause == null ? "" : AsType(p.AsClause) + " ") + p.Identifier.Identifier.Text + Opt(" = ", p.Default?.Value)));

    static string TypeParams(TypeParameterListSyntax list) => list == null ? "" : $"<{string.Join(", ", list.Parameters.Select(p => p.Identifier.Text))}>";

    // C# marks the arguments of ByRef parameters with ref.
    string Args(ArgumentListSyntax list, SyntaxNode call)
    {
        // An unresolved call gives a null symbol, and then no argument gets ref.
        var method = Model.GetSymbolInfo(call).Symbol as IMethodSymbol;
        // A call written without parentheses has no list and gets no arguments.
        return list == null ? "" : string.Join(", ", list.Arguments.Select((a, i) =>
            (i < method?.Parameters.Length && method.Parameters[i].RefKind == RefKind.Ref ? "ref " : "") + E(a.GetExpression())));
    }

    /// <summary>
    /// "Dim a, b As Integer" gives two fields. An interface method ends with a semicolon. A
    /// constructor takes the enclosing type's name. An automatic property gets get; and set; unless
    /// it is ReadOnly, and a full property gets lower-cased get and set blocks.
    /// </summary>
    string M(SyntaxNode node) => node switch
    {
        NamespaceBlockSyntax n => B("namespace " + E(n.NamespaceStatement.Name), n.Members, M),
        EnumBlockSyntax { EnumStatement: var s } e => B($"{Mods(s.Modifiers, "")}enum {s.Identifier.Text}", e.Members,
            m => m is EnumMemberDeclarationSyntax x ? x.Identifier.Text + Opt(" = ", x.Initializer?.Value) + "," : ""),
        TypeBlockSyntax t => Type(t),
        FieldDeclarationSyntax f => string.Join("\n", f.Declarators.SelectMany(d => d.Names.Select(n => $"{Mods(f.Modifiers, "private ")}{Declare(d, n, null)};"))),
        MethodBlockSyntax m => B(Signature(m.SubOrFunctionStatement), m.Statements),
        MethodStatementSyntax m => Signature(m) + ";",
        ConstructorBlockSyntax c => B($"{Mods(c.SubNewStatement.Modifiers, "public ")}{((TypeBlockSyntax)c.Parent).BlockStatement.Identifier.Text}({Params(c.SubNewStatement.ParameterList)})", c.Statements),
        PropertyStatementSyntax p => $"{Property(p)} {{ get;{(p.Modifiers.Any(SyntaxKind.ReadOnlyKeyword) ? "" : " set;")} }}{Opt(" = ", p.Initializer?.Value) + (p.Initializer == null ? "" : ";")}",
        PropertyBlockSyntax p => B(Property(p.PropertyStatement), p.Accessors, a => a is AccessorBlockSyntax x ? B(x.AccessorStatement.AccessorKeyword.Text.ToLowerInvariant(), x.Statements) : ""),
        _ => throw new NotSupportedException()
    };

    string Type(TypeBlockSyntax t)
    {
        var s = t.BlockStatement;
        // Inherits and Implements types form one base list, with inherited types first.
        var bases = t.Inherits.SelectMany(i => i.Types).Concat(t.Implements.SelectMany(i => i.Types)).Select(E);
        string head = $"{Mods(s.Modifiers, "")}{(t is ModuleBlockSyntax ? "static class" : t is StructureBlockSyntax ? "struct" : t is InterfaceBlockSyntax ? "interface" : "class")} "
            + s.Identifier.Text + TypeParams(s.TypeParameterList) + (bases.Any() ? " : " + string.Join(", ", bases) : "");
        // Restored afterwards, so a nested type does not change the members that follow it.
        bool outer = inModule;
        inModule = t is ModuleBlockSyntax;
        head = B(head, t.Members, M);
        inModule = outer;
        return head;
    }

    /// <summary>
    /// No As clause means void; methods default to public.
    /// </summary>
    string Signature(MethodStatementSyntax m) =>
        $"{Mods(m.Modifiers, "public ")}{(m.AsClause == null ? "void" : AsType(m.AsClause))} {m.Identifier.Text}{TypeParams(m.TypeParameterList)}({Params(m.ParameterList)})";

    /// <summary>
    /// ReadOnly is expressed by leaving out set, so readonly is dropped.
    /// </summary>
    string Property(PropertyStatementSyntax p) => $"{Mods(p.Modifiers, "public ").Replace("readonly ", "")}{AsType(p.AsClause)} {p.Identifier.Text}";

    /// <summary>
    /// No clause means an endless loop, hence true; Until negates its condition.
    /// </summary>
    string Cond(WhileOrUntilClauseSyntax c) => c == null ? "true" : c.IsKind(SyntaxKind.UntilClause) ? $"!({E(c.Condition)})" : E(c.Condition);

    /// <summary>
    /// Compound assignments map through ToCSharp, so &amp;= becomes +=. Each Case clause becomes a
    /// label, and every case body ends in break; because C# cases cannot fall through; ranges and
    /// relations throw. A Do tested at the top becomes while, and one tested at Loop becomes do ...
    /// while. Exit Sub, Function or Property returns, and other Exits break.
    /// </summary>
    string S(SyntaxNode node) => node switch
    {
        LocalDeclarationStatementSyntax d => string.Join("\n", d.Declarators.SelectMany(v => v.Names.Select(n => (d.Modifiers.Any(SyntaxKind.ConstKeyword) ? "const " : "") + Declare(v, n, "default") + ";"))),
        AssignmentStatementSyntax a => $"{E(a.Left)} {(a.IsKind(SyntaxKind.SimpleAssignmentStatement) ? "=" : ToCSharp[a.OperatorToken.Text])} {E(a.Right)};",
        ExpressionStatementSyntax e => E(e.Expression) + ";",
        MultiLineIfBlockSyntax i => B($"if ({E(i.IfStatement.Condition)})", i.Statements) + string.Concat(i.ElseIfBlocks.Select(e => B($"\nelse if ({E(e.ElseIfStatement.Condition)})", e.Statements)))
            + (i.ElseBlock == null ? "" : B("\nelse", i.ElseBlock.Statements)),
        SingleLineIfStatementSyntax i => B($"if ({E(i.Condition)})", i.Statements) + (i.ElseClause == null ? "" : B("\nelse", i.ElseClause.Statements)),
        SelectBlockSyntax s => B($"switch ({E(s.SelectStatement.Expression)})", s.CaseBlocks, c => string.Concat(((CaseBlockSyntax)c).CaseStatement.Cases.Select(k => k is SimpleCaseClauseSyntax v
            ? $"case {E(v.Value)}:\n" : k is ElseCaseClauseSyntax ? "default:\n" : throw new NotSupportedException())) + Indent(Lines(((CaseBlockSyntax)c).Statements, S) + "break;")),
        ForBlockSyntax f => For(f.ForStatement, f.Statements),
        ForEachBlockSyntax { ForEachStatement: var s } f => B($"foreach ({(s.ControlVariable is VariableDeclaratorSyntax d ? AsType(d.AsClause) + " " + d.Names[0].Identifier.Text : "var " + E(s.ControlVariable))} in {E(s.Expression)})", f.Statements),
        WhileBlockSyntax w => B($"while ({E(w.WhileStatement.Condition)})", w.Statements),
        DoLoopBlockSyntax { LoopStatement.WhileOrUntilClause: var end } d => end == null ? B($"while ({Cond(d.DoStatement.WhileOrUntilClause)})", d.Statements) : B("do", d.Statements) + $" while ({Cond(end)});",
        TryBlockSyntax t => B("try", t.Statements) + string.Concat(t.CatchBlocks.Select(c => B("\ncatch" + (c.CatchStatement is { AsClause: not null } s ? $" ({AsType(s.AsClause)} {s.IdentifierName})" : ""), c.Statements)))
            + (t.FinallyBlock == null ? "" : B("\nfinally", t.FinallyBlock.Statements)),
        UsingBlockSyntax { UsingStatement: var s } u => B($"using ({(s.Expression != null ? E(s.Expression) : Declare(s.Variables[0], s.Variables[0].Names[0], null))})", u.Statements),
        ReturnStatementSyntax r => "return" + Opt(" ", r.Expression) + ";",
        ThrowStatementSyntax t => "throw" + Opt(" ", t.Expression) + ";",
        ExitStatementSyntax x => x.BlockKeyword.Text is "Sub" or "Function" or "Property" ? "return;" : "break;",
        ContinueStatementSyntax _ => "continue;",
        _ => throw new NotSupportedException()
    };

    string For(ForStatementSyntax f, SyntaxList<StatementSyntax> body)
    {
        var d = f.ControlVariable as VariableDeclaratorSyntax;
        string v = d == null ? E(f.ControlVariable) : d.Names[0].Identifier.Text, step = f.StepClause == null ? "++" : " += " + E(f.StepClause.StepValue);
        // A local first declared inside the loop's own span, an implicit counter, gets var; an
        // existing variable gets no type.
        string type = d != null ? AsType(d.AsClause) + " " : Model.GetSymbolInfo(f.ControlVariable).Symbol is ILocalSymbol l && f.Span.Contains(l.Locations[0].SourceSpan) ? "var " : "";
        // To is inclusive, so the test is <=, or >= when the step text starts with a minus: "For i
        // = 10 To 1 Step -1" gives "for (var i = 10; i >= 1; i += -1)".
        return B($"for ({type}{v} = {E(f.FromValue)}; {v} {(step.StartsWith(" += -") ? ">=" : "<=")} {E(f.ToValue)}; {v}{step})", body);
    }

    /// <summary>
    /// Keeps Visual Basic's grouping of binary operands under C#'s precedence.
    /// </summary>
    static string Group(SyntaxNode node, string text) => node is BinaryExpressionSyntax ? $"({text})" : text;

    // VB's & makes a string of anything and binds after +; / always gives a fraction, \ a whole number.
    string Binary(BinaryExpressionSyntax b)
    {
        string left = E(b.Left), right = E(b.Right);
        bool integral = Integral(b.Left) && Integral(b.Right);
        // Integer / casts to double so C# keeps the fraction: 7 / 2 gives "(double)7 / 2", which
        // is 3.5. \ on non-integers casts both sides to long. & becomes +, with "" first when the
        // left side is not a string: 1 & 2 gives "" + 1 + 2, which is "12".
        return b.IsKind(SyntaxKind.ExponentiateExpression) ? $"Math.Pow({left}, {right})"
            : b.IsKind(SyntaxKind.DivideExpression) && integral ? $"(double){left} / {right}"
            : b.IsKind(SyntaxKind.IntegerDivideExpression) && !integral ? $"(long){left} / (long){right}"
            : b.IsKind(SyntaxKind.ConcatenateExpression) ? $"{(Model.GetTypeInfo(b.Left).Type?.SpecialType == SpecialType.System_String ? left : $"\"\" + {Group(b.Left, left)}")} + {Group(b.Right, right)}"
            : $"{left} {ToCSharp[b.OperatorToken.Text]} {right}";
    }

    // a(i) indexes an array or a default property, else it calls.
    protected override string E(SyntaxNode node) => node switch
    {
        LiteralExpressionSyntax l => l.Token.Value is string || l.Token.Value is char ? CS.SymbolDisplay.FormatPrimitive(l.Token.Value, true, false)
            : l.IsKind(SyntaxKind.NumericLiteralExpression) ? Number(l.Token.Text, "0x", "D:M R:D UI:U I: S: US:") : ToCSharp[l.Token.Text],
        InstanceExpressionSyntax i => ToCSharp[i.ToString()],
        IdentifierNameSyntax id => id.Identifier.ValueText,
        GenericNameSyntax g => $"{g.Identifier.Text}<{string.Join(", ", g.TypeArgumentList.Arguments.Select(E))}>",
        QualifiedNameSyntax q => $"{E(q.Left)}.{E(q.Right)}",
        PredefinedTypeSyntax p => ToCSharp[p.Keyword.Text],
        ArrayTypeSyntax a => E(a.ElementType) + "[]",
        NullableTypeSyntax n => E(n.ElementType) + "?",
        MemberAccessExpressionSyntax m => $"{E(m.Expression)}.{E(m.Name)}",
        InvocationExpressionSyntax i => Model.GetTypeInfo(i.Expression).Type is IArrayTypeSymbol || Model.GetSymbolInfo(i).Symbol is IPropertySymbol
            ? $"{E(i.Expression)}[{Args(i.ArgumentList, i)}]" : $"{E(i.Expression)}({Args(i.ArgumentList, i)})",
        ObjectCreationExpressionSyntax o when o.Initializer == null => $"new {E(o.Type)}({Args(o.ArgumentList, o)})",
        ArrayCreationExpressionSyntax a => $"new {E(a.Type)}[{(a.ArrayBounds == null ? "" : Bounds(a.ArrayBounds))}]" + (a.ArrayBounds == null || a.Initializer.Initializers.Any() ? " " + E(a.Initializer) : ""),
        CollectionInitializerSyntax c => (c.Parent is ArrayCreationExpressionSyntax ? "" : "new[] ") + $"{{ {string.Join(", ", c.Initializers.Select(E))} }}",
        BinaryExpressionSyntax b => Binary(b),
        UnaryExpressionSyntax u => (u.IsKind(SyntaxKind.NotExpression) && Integral(u.Operand) ? "~" : ToCSharp[u.OperatorToken.Text]) + Group(u.Operand, E(u.Operand)),
        ParenthesizedExpressionSyntax p => $"({E(p.Expression)})",
        TryCastExpressionSyntax t => $"({E(t.Expression)} as {E(t.Type)})",
        CastExpressionSyntax c => $"(({E(c.Type)}){E(c.Expression)})",
        TypeOfExpressionSyntax t => (t.IsKind(SyntaxKind.TypeOfIsNotExpression) ? "!" : "") + $"({E(t.Expression)} is {E(t.Type)})",
        GetTypeExpressionSyntax g => $"typeof({E(g.Type)})",
        TernaryConditionalExpressionSyntax t => $"({E(t.Condition)} ? {E(t.WhenTrue)} : {E(t.WhenFalse)})",
        BinaryConditionalExpressionSyntax b => $"({E(b.FirstExpression)} ?? {E(b.SecondExpression)})",
        SingleLineLambdaExpressionSyntax l => $"({Params(l.SubOrFunctionHeader.ParameterList)}) => {E(l.Body is ExpressionStatementSyntax e ? e.Expression : l.Body)}",
        _ => throw new NotSupportedException()
    };
}
