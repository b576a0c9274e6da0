using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.VisualBasic;
using Microsoft.CodeAnalysis.VisualBasic.Syntax;
using CS = Microsoft.CodeAnalysis.CSharp;

namespace CodeConvert.CodeConvertor
{
    public static class ConversionLoader
    {
        public static string ConvertVBToCSharp(string code) => new VBToCSharp().Run(VisualBasicSyntaxTree.ParseText(code));

        public static string ConvertCSharpToVB(string code) => new CSharpToVB().Run(CS.CSharpSyntaxTree.ParseText(code));
    }

    // What both directions share: the word table, the output with its indent, comments, and the marking of what is not converted.
    abstract class Converter
    {
        // The words that map one to one, each Visual Basic word before its C# word; where a word stands twice, its first pair counts.
        const string Words = "Integer int Long long Short short Byte byte Boolean bool String string Object object Double double Single float Decimal decimal Char char Date DateTime " +
            "Public public Private private Friend internal Protected protected Shared static Overridable virtual Overrides override MustInherit abstract MustOverride abstract " +
            "NotInheritable sealed NotOverridable sealed Partial partial ReadOnly readonly Const const Shadows new True true False false Nothing null Me this MyBase base MyClass this " +
            "= == <> != Is == IsNot != < < > > <= <= >= >= + + - - * * / / \\ / Mod % & + And & Or | Xor ^ AndAlso && OrElse || Not ! Not ~ << << >> >> " +
            "= = += += -= -= *= *= /= /= \\= /= &= += <<= <<= >>= >>=";

        protected static readonly Dictionary<string, string> ToCSharp = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase), ToVB = new Dictionary<string, string>();

        protected static readonly MetadataReference[] References = new[] { typeof(object), typeof(Uri), typeof(Enumerable), typeof(Microsoft.VisualBasic.Constants) }
            .Select(t => MetadataReference.CreateFromFile(t.Assembly.Location)).ToArray();

        static Converter()
        {
            var w = Words.Split(' ');
            for (int i = 0; i < w.Length; i += 2)
            {
                if (!ToCSharp.ContainsKey(w[i]))
                    ToCSharp.Add(w[i], w[i + 1]);
                if (!ToVB.ContainsKey(w[i + 1]))
                    ToVB.Add(w[i + 1], w[i]);
            }
        }

        readonly StringBuilder sb = new StringBuilder();
        readonly HashSet<SyntaxToken> commented = new HashSet<SyntaxToken>();
        protected int level;
        protected SemanticModel Model;

        protected abstract string Remark { get; }

        protected abstract Compilation Compile(SyntaxTree tree);

        protected abstract void File(SyntaxNode root);

        public string Run(SyntaxTree tree)
        {
            var errors = tree.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error).ToList();
            foreach (var d in errors)
                Line($"{Remark} Line {d.Location.GetLineSpan().StartLinePosition.Line + 1}: {d.GetMessage()}");
            if (errors.Count == 0)
            {
                Model = Compile(tree).GetSemanticModel(tree);
                File(tree.GetRoot());
            }
            return sb.ToString();
        }

        protected void Line(string text) => sb.Append(' ', level * 4).AppendLine(text);

        // Each node in turn, with the comments on the lines before it; after the last, the comments before the block's end.
        protected void Body(IEnumerable<SyntaxNode> nodes, Action<SyntaxNode> emit)
        {
            foreach (var node in nodes)
            {
                Comments(node.GetFirstToken());
                int mark = sb.Length;
                try
                {
                    emit(node);
                }
                catch (Exception)
                {
                    sb.Length = mark;
                    foreach (var text in node.ToString().Split('\n'))
                        Line($"{Remark} Not converted: {text.Trim()}");
                }
            }
            if (nodes.Any())
                Comments(nodes.Last().GetLastToken().GetNextToken());
        }

        protected void Nest(string head, IEnumerable<SyntaxNode> nodes, Action<SyntaxNode> emit, string tail)
        {
            Line(head);
            level++;
            Body(nodes, emit);
            level--;
            if (tail != null)
                Line(tail);
        }

        void Comments(SyntaxToken token)
        {
            if (commented.Add(token))
                foreach (var text in token.LeadingTrivia.Select(t => t.ToString()).Where(t => (t.StartsWith("'") || t.StartsWith("//")) && !t.Contains("\n")))
                    Line(Remark + text.TrimStart('\'', '/'));
        }

        protected bool Integral(SyntaxNode e) => Model.GetTypeInfo(e).Type?.SpecialType is >= SpecialType.System_SByte and <= SpecialType.System_UInt64;

        protected static Match Number(string text) => Regex.Match(text, @"^(.*\d)(\D*)$");
    }

    // Visual Basic to C#: members by Member, statements by Stmt, expressions and type names by E.
    class VBToCSharp : Converter
    {
        bool inModule, inInterface;

        protected override string Remark => "//";

        protected override Compilation Compile(SyntaxTree tree) => VisualBasicCompilation.Create("Code", new[] { tree }, References);

        protected override void File(SyntaxNode root)
        {
            var unit = (CompilationUnitSyntax)root;
            Body(unit.Imports, n =>
            {
                foreach (SimpleImportsClauseSyntax c in ((ImportsStatementSyntax)n).ImportsClauses)
                    Line($"using {(c.Alias == null ? "" : c.Alias.Identifier.Text + " = ")}{E(c.Name)};");
            });
            Body(unit.Members, Member);
        }

        void Braced(string head, IEnumerable<SyntaxNode> nodes, Action<SyntaxNode> emit, string tail = "}")
        {
            Line(head);
            Nest("{", nodes, emit, tail);
        }

        string Mods(SyntaxTokenList modifiers, string access)
        {
            if (inInterface)
                return "";
            var words = modifiers.Select(m => ToCSharp.TryGetValue(m.Text, out var w) ? w : "").Where(w => w != "").ToList();
            if (!words.Any(w => w is "public" or "private" or "internal" or "protected"))
                words.Insert(0, access);
            if (inModule && !words.Contains("const"))
                words.Add("static");
            return string.Concat(words.Where(w => w != "").Select(w => w + " "));
        }

        string AsType(AsClauseSyntax clause) => clause is AsNewClauseSyntax n ? E(((ObjectCreationExpressionSyntax)n.NewExpression).Type) : E(((SimpleAsClauseSyntax)clause).Type);

        string Declare(VariableDeclaratorSyntax d, ModifiedIdentifierSyntax name, bool local)
        {
            bool array = name.ArrayBounds != null || name.ArrayRankSpecifiers.Any();
            string type = d.AsClause == null ? (local ? "var" : "object") : AsType(d.AsClause) + (array ? "[]" : "") + (name.Nullable.Text == "?" ? "?" : "");
            string init = d.Initializer != null ? E(d.Initializer.Value)
                : d.AsClause is AsNewClauseSyntax n ? E(n.NewExpression)
                : name.ArrayBounds != null ? $"new {AsType(d.AsClause)}[{Bounds(name.ArrayBounds)}]"
                : local ? "default" : null;
            return $"{type} {name.Identifier.Text}{(init == null ? "" : " = " + init)}";
        }

        // Visual Basic gives each array bound as its last index, C# as its length.
        string Bounds(ArgumentListSyntax bounds) => string.Join(", ", bounds.Arguments.Select(a => a.GetExpression()).Select(e =>
            e is LiteralExpressionSyntax l && l.Token.Value is int i ? (i + 1).ToString()
            : e is BinaryExpressionSyntax b && b.IsKind(SyntaxKind.SubtractExpression) && b.Right.ToString() == "1" ? E(b.Left)
            : E(e) + " + 1"));

        string Params(ParameterListSyntax list) => list == null ? "" : string.Join(", ", list.Parameters.Select(p =>
            (p.Modifiers.Any(m => m.IsKind(SyntaxKind.ByRefKeyword)) ? "ref " : p.Modifiers.Any(m => m.IsKind(SyntaxKind.ParamArrayKeyword)) ? "params " : "")
            + (p.AsClause == null ? "" : AsType(p.AsClause) + (p.Identifier.ArrayRankSpecifiers.Any() ? "[] " : " "))
            + p.Identifier.Identifier.Text + (p.Default == null ? "" : " = " + E(p.Default.Value))));

        string TypeParams(TypeParameterListSyntax list) => list == null ? "" : $"<{string.Join(", ", list.Parameters.Select(p => p.Identifier.Text))}>";

        string Args(ArgumentListSyntax list, SyntaxNode call)
        {
            var method = Model.GetSymbolInfo(call).Symbol as IMethodSymbol;
            return list == null ? "" : string.Join(", ", list.Arguments.Select((a, i) =>
                (a is SimpleArgumentSyntax s && s.NameColonEquals != null ? s.NameColonEquals.Name.Identifier.Text + ": " : "")
                + (method != null && i < method.Parameters.Length && method.Parameters[i].RefKind == RefKind.Ref ? "ref " : "") + E(a.GetExpression())));
        }

        void Member(SyntaxNode node)
        {
            switch (node)
            {
                case NamespaceBlockSyntax ns:
                    Braced("namespace " + E(ns.NamespaceStatement.Name), ns.Members, Member);
                    break;
                case EnumBlockSyntax en:
                    var es = en.EnumStatement;
                    Braced($"{Mods(es.Modifiers, "")}enum {es.Identifier.Text}{(es.UnderlyingType == null ? "" : " : " + AsType(es.UnderlyingType))}", en.Members, m =>
                    {
                        var em = (EnumMemberDeclarationSyntax)m;
                        Line(em.Identifier.Text + (em.Initializer == null ? "" : " = " + E(em.Initializer.Value)) + ",");
                    });
                    break;
                case TypeBlockSyntax tb:
                    var ts = tb.BlockStatement;
                    var bases = tb.Inherits.SelectMany(i => i.Types).Concat(tb.Implements.SelectMany(i => i.Types)).Select(E).ToList();
                    string kind = tb is ModuleBlockSyntax ? "static class" : tb is StructureBlockSyntax ? "struct" : tb is InterfaceBlockSyntax ? "interface" : "class";
                    string head = $"{Mods(ts.Modifiers, "")}{kind} {ts.Identifier.Text}{TypeParams(ts.TypeParameterList)}{(bases.Any() ? " : " + string.Join(", ", bases) : "")}";
                    bool outer = inModule;
                    inModule = tb is ModuleBlockSyntax;
                    inInterface = tb is InterfaceBlockSyntax;
                    Braced(head, tb.Members, Member);
                    inModule = outer;
                    inInterface = false;
                    break;
                case FieldDeclarationSyntax f:
                    foreach (var d in f.Declarators)
                        foreach (var name in d.Names)
                            Line($"{Mods(f.Modifiers, "private")}{Declare(d, name, false)};");
                    break;
                case MethodBlockSyntax mb:
                    Braced(Signature(mb.SubOrFunctionStatement), mb.Statements, Stmt);
                    break;
                case MethodStatementSyntax ms:
                    Line(Signature(ms) + ";");
                    break;
                case ConstructorBlockSyntax cb:
                    var statements = cb.Statements.ToList();
                    string chain = "";
                    if (statements.FirstOrDefault() is ExpressionStatementSyntax { Expression: InvocationExpressionSyntax { Expression: MemberAccessExpressionSyntax { Name.Identifier.Text: "New" } ma } call })
                    {
                        chain = $" : {(ma.Expression is MyBaseExpressionSyntax ? "base" : "this")}({Args(call.ArgumentList, call)})";
                        statements.RemoveAt(0);
                    }
                    Braced($"{Mods(cb.SubNewStatement.Modifiers, "public")}{((TypeBlockSyntax)cb.Parent).BlockStatement.Identifier.Text}({Params(cb.SubNewStatement.ParameterList)}){chain}", statements, Stmt);
                    break;
                case PropertyStatementSyntax ps:
                    Line($"{Property(ps)} {{ get;{(ps.Modifiers.Any(m => m.IsKind(SyntaxKind.ReadOnlyKeyword)) ? "" : " set;")} }}{(ps.Initializer == null ? "" : $" = {E(ps.Initializer.Value)};")}");
                    break;
                case PropertyBlockSyntax pb:
                    Braced(Property(pb.PropertyStatement), pb.Accessors, a =>
                    {
                        var ab = (AccessorBlockSyntax)a;
                        var st = ab.AccessorStatement;
                        Braced(string.Concat(st.Modifiers.Select(m => ToCSharp[m.Text] + " ")) + st.AccessorKeyword.Text.ToLowerInvariant(), ab.Statements, Stmt);
                    });
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        string Signature(MethodStatementSyntax m) =>
            $"{Mods(m.Modifiers, "public")}{(m.AsClause == null ? "void" : AsType(m.AsClause))} {m.Identifier.Text}{TypeParams(m.TypeParameterList)}({Params(m.ParameterList)})";

        string Property(PropertyStatementSyntax p) => $"{Mods(p.Modifiers, "public").Replace("readonly ", "")}{AsType(p.AsClause)} {p.Identifier.Text}";

        string Cond(WhileOrUntilClauseSyntax c) => c == null ? "true" : c.IsKind(SyntaxKind.UntilClause) ? $"!({E(c.Condition)})" : E(c.Condition);

        void Stmt(SyntaxNode node)
        {
            switch (node)
            {
                case LocalDeclarationStatementSyntax ld:
                    foreach (var d in ld.Declarators)
                        foreach (var name in d.Names)
                            Line($"{(ld.Modifiers.Any(m => m.IsKind(SyntaxKind.ConstKeyword)) ? "const " : "")}{Declare(d, name, true)};");
                    break;
                case AssignmentStatementSyntax a:
                    Line($"{E(a.Left)} {(a.IsKind(SyntaxKind.SimpleAssignmentStatement) ? "=" : ToCSharp[a.OperatorToken.Text])} {E(a.Right)};");
                    break;
                case ExpressionStatementSyntax es:
                    Line(E(es.Expression) + ";");
                    break;
                case CallStatementSyntax cs:
                    Line(E(cs.Invocation) + ";");
                    break;
                case MultiLineIfBlockSyntax ib:
                    Braced($"if ({E(ib.IfStatement.Condition)})", ib.Statements, Stmt);
                    foreach (var ei in ib.ElseIfBlocks)
                        Braced($"else if ({E(ei.ElseIfStatement.Condition)})", ei.Statements, Stmt);
                    if (ib.ElseBlock != null)
                        Braced("else", ib.ElseBlock.Statements, Stmt);
                    break;
                case SingleLineIfStatementSyntax si:
                    Braced($"if ({E(si.Condition)})", si.Statements, Stmt);
                    if (si.ElseClause != null)
                        Braced("else", si.ElseClause.Statements, Stmt);
                    break;
                case SelectBlockSyntax sb:
                    Braced($"switch ({E(sb.SelectStatement.Expression)})", sb.CaseBlocks, c =>
                    {
                        var cb = (CaseBlockSyntax)c;
                        foreach (var clause in cb.CaseStatement.Cases)
                            Line(clause is ElseCaseClauseSyntax ? "default:" : $"case {E(((SimpleCaseClauseSyntax)clause).Value)}:");
                        level++;
                        Body(cb.Statements, Stmt);
                        if (!(cb.Statements.LastOrDefault() is ReturnStatementSyntax or ThrowStatementSyntax))
                            Line("break;");
                        level--;
                    });
                    break;
                case ForBlockSyntax fb:
                    var fs = fb.ForStatement;
                    string v = fs.ControlVariable is VariableDeclaratorSyntax vd ? Id(vd.Names[0].Identifier.ValueText) : E(fs.ControlVariable);
                    string type = fs.ControlVariable is VariableDeclaratorSyntax vt ? AsType(vt.AsClause) + " "
                        : Model.GetSymbolInfo(fs.ControlVariable).Symbol is ILocalSymbol local && fs.Span.Contains(local.Locations[0].SourceSpan) ? "var " : "";
                    string step = fs.StepClause == null ? "++" : " += " + E(fs.StepClause.StepValue);
                    Braced($"for ({type}{v} = {E(fs.FromValue)}; {v} {(step.StartsWith(" += -") ? ">=" : "<=")} {E(fs.ToValue)}; {v}{step})", fb.Statements, Stmt);
                    break;
                case ForEachBlockSyntax fe:
                    var cv = fe.ForEachStatement.ControlVariable;
                    Braced($"foreach ({(cv is VariableDeclaratorSyntax d2 ? AsType(d2.AsClause) + " " + d2.Names[0].Identifier.Text : "var " + E(cv))} in {E(fe.ForEachStatement.Expression)})", fe.Statements, Stmt);
                    break;
                case WhileBlockSyntax wb:
                    Braced($"while ({E(wb.WhileStatement.Condition)})", wb.Statements, Stmt);
                    break;
                case DoLoopBlockSyntax dl:
                    if (dl.LoopStatement.WhileOrUntilClause == null)
                        Braced($"while ({Cond(dl.DoStatement.WhileOrUntilClause)})", dl.Statements, Stmt);
                    else
                        Braced("do", dl.Statements, Stmt, $"}} while ({Cond(dl.LoopStatement.WhileOrUntilClause)});");
                    break;
                case TryBlockSyntax tb:
                    Braced("try", tb.Statements, Stmt);
                    foreach (var c in tb.CatchBlocks)
                    {
                        var cs = c.CatchStatement;
                        Braced((cs.AsClause == null ? "catch" : $"catch ({AsType(cs.AsClause)} {cs.IdentifierName.Identifier.Text})") + (cs.WhenClause == null ? "" : $" when ({E(cs.WhenClause.Filter)})"), c.Statements, Stmt);
                    }
                    if (tb.FinallyBlock != null)
                        Braced("finally", tb.FinallyBlock.Statements, Stmt);
                    break;
                case UsingBlockSyntax ub:
                    var us = ub.UsingStatement;
                    Braced($"using ({(us.Expression != null ? E(us.Expression) : Declare(us.Variables[0], us.Variables[0].Names[0], true))})", ub.Statements, Stmt);
                    break;
                case ReturnStatementSyntax r:
                    Line(r.Expression == null ? "return;" : $"return {E(r.Expression)};");
                    break;
                case ThrowStatementSyntax t:
                    Line(t.Expression == null ? "throw;" : $"throw {E(t.Expression)};");
                    break;
                case ExitStatementSyntax x:
                    Line(x.IsKind(SyntaxKind.ExitSubStatement) || x.IsKind(SyntaxKind.ExitFunctionStatement) || x.IsKind(SyntaxKind.ExitPropertyStatement) ? "return;" : "break;");
                    break;
                case ContinueStatementSyntax _:
                    Line("continue;");
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        // A method named without its parentheses is still called.
        string Call(ExpressionSyntax e) =>
            !(e.Parent is InvocationExpressionSyntax || e.Parent is MemberAccessExpressionSyntax m && m.Name == e) && Model.GetSymbolInfo(e).Symbol is IMethodSymbol ? "()" : "";

        static string Id(string name) => CS.SyntaxFacts.GetKeywordKind(name) != CS.SyntaxKind.None ? "@" + name : name;

        string E(SyntaxNode node)
        {
            switch (node)
            {
                case LiteralExpressionSyntax l:
                    if (l.Token.Value is string || l.Token.Value is char)
                        return CS.SymbolDisplay.FormatPrimitive(l.Token.Value, true, false);
                    if (!l.IsKind(SyntaxKind.NumericLiteralExpression))
                        return ToCSharp[l.Token.Text];
                    if (l.Token.Text.StartsWith("&H", StringComparison.OrdinalIgnoreCase))
                        return "0x" + l.Token.Text.Substring(2);
                    var m = Number(l.Token.Text);
                    return m.Groups[1].Value + m.Groups[2].Value.ToUpperInvariant() switch
                    {
                        "D" or "@" => "M",
                        "R" or "#" => "D",
                        "!" => "F",
                        "UI" => "U",
                        "I" or "%" or "S" or "US" => "",
                        "&" => "L",
                        var s => s
                    };
                case InstanceExpressionSyntax i:
                    return ToCSharp[i.ToString()];
                case IdentifierNameSyntax id:
                    var symbol = Model.GetSymbolInfo(id).Symbol;
                    if (symbol is IParameterSymbol { ContainingSymbol: IMethodSymbol { MethodKind: MethodKind.PropertySet } })
                        return "value";
                    return Id(symbol == null || symbol is IMethodSymbol { MethodKind: MethodKind.Constructor } ? id.Identifier.ValueText : symbol.Name) + Call(id);
                case GenericNameSyntax g:
                    return $"{g.Identifier.Text}<{string.Join(", ", g.TypeArgumentList.Arguments.Select(E))}>";
                case QualifiedNameSyntax q:
                    return $"{E(q.Left)}.{E(q.Right)}";
                case PredefinedTypeSyntax p:
                    return ToCSharp[p.Keyword.Text];
                case ArrayTypeSyntax at:
                    return E(at.ElementType) + "[]";
                case NullableTypeSyntax nt:
                    return E(nt.ElementType) + "?";
                case MemberAccessExpressionSyntax ma:
                    return $"{E(ma.Expression)}.{E(ma.Name)}{Call(ma)}";
                case InvocationExpressionSyntax inv:
                    bool index = Model.GetTypeInfo(inv.Expression).Type is IArrayTypeSymbol || Model.GetSymbolInfo(inv).Symbol is IPropertySymbol;
                    return E(inv.Expression) + (index ? $"[{Args(inv.ArgumentList, inv)}]" : $"({Args(inv.ArgumentList, inv)})");
                case ObjectCreationExpressionSyntax oc:
                    return $"new {E(oc.Type)}({Args(oc.ArgumentList, oc)})" + (oc.Initializer == null ? "" : " " + E(((ObjectCollectionInitializerSyntax)oc.Initializer).Initializer));
                case ArrayCreationExpressionSyntax ac:
                    return $"new {E(ac.Type)}[{(ac.ArrayBounds == null ? "" : Bounds(ac.ArrayBounds))}]" + (ac.ArrayBounds == null || ac.Initializer.Initializers.Any() ? " " + E(ac.Initializer) : "");
                case CollectionInitializerSyntax ci:
                    return (ci.Parent is ObjectCollectionInitializerSyntax || ci.Parent is ArrayCreationExpressionSyntax ? "" : "new[] ") + $"{{ {string.Join(", ", ci.Initializers.Select(E))} }}";
                case BinaryExpressionSyntax b:
                    string left = E(b.Left), right = E(b.Right);
                    bool integral = Integral(b.Left) && Integral(b.Right);
                    if (b.IsKind(SyntaxKind.ExponentiateExpression))
                        return $"Math.Pow({left}, {right})";
                    if (b.IsKind(SyntaxKind.DivideExpression) && integral)
                        return $"(double){left} / {right}";
                    if (b.IsKind(SyntaxKind.IntegerDivideExpression) && !integral)
                        return $"(long){left} / (long){right}";
                    return $"{left} {ToCSharp[b.OperatorToken.Text]} {right}";
                case UnaryExpressionSyntax u:
                    string op = u.IsKind(SyntaxKind.NotExpression) ? (Integral(u.Operand) ? "~" : "!") : ToCSharp[u.OperatorToken.Text];
                    return op + (u.Operand is BinaryExpressionSyntax ? $"({E(u.Operand)})" : E(u.Operand));
                case ParenthesizedExpressionSyntax pe:
                    return $"({E(pe.Expression)})";
                case TryCastExpressionSyntax tc:
                    return $"({E(tc.Expression)} as {E(tc.Type)})";
                case CastExpressionSyntax c:
                    return $"(({E(c.Type)}){E(c.Expression)})";
                case PredefinedCastExpressionSyntax pc:
                    return $"Convert.To{Model.GetTypeInfo(pc).Type.Name}({E(pc.Expression)})";
                case TypeOfExpressionSyntax to:
                    return (to.IsKind(SyntaxKind.TypeOfIsNotExpression) ? "!" : "") + $"({E(to.Expression)} is {E(to.Type)})";
                case GetTypeExpressionSyntax gt:
                    return $"typeof({E(gt.Type)})";
                case TernaryConditionalExpressionSyntax tc:
                    return $"({E(tc.Condition)} ? {E(tc.WhenTrue)} : {E(tc.WhenFalse)})";
                case BinaryConditionalExpressionSyntax bc:
                    return $"({E(bc.FirstExpression)} ?? {E(bc.SecondExpression)})";
                case SingleLineLambdaExpressionSyntax sl:
                    return $"({Params(sl.SubOrFunctionHeader.ParameterList)}) => {E(sl.Body is ExpressionStatementSyntax es ? es.Expression : sl.Body)}";
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
