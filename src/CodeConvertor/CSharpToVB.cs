using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using VB = Microsoft.CodeAnalysis.VisualBasic;

namespace CodeConvert.CodeConvertor
{
    // C# to Visual Basic: members by Member, statements by Stmt, expressions and type names by E.
    class CSharpToVB : Converter
    {
        string container = "";

        protected override string Remark => "'";

        protected override Compilation Compile(SyntaxTree tree) => CSharpCompilation.Create("Code", new[] { tree }, References);

        protected override void File(SyntaxNode root)
        {
            var unit = (CompilationUnitSyntax)root;
            Body(unit.Usings, n =>
            {
                var u = (UsingDirectiveSyntax)n;
                Line($"Imports {(u.Alias == null ? "" : u.Alias.Name.Identifier.Text + " = ")}{E(u.Name)}");
            });
            Body(unit.Members, Member);
        }

        static string Id(SyntaxToken token) => VB.SyntaxFacts.GetKeywordKind(token.ValueText) != VB.SyntaxKind.None ? $"[{token.ValueText}]" : token.ValueText;

        static IEnumerable<SyntaxNode> Stmts(StatementSyntax s) => s is BlockSyntax b ? b.Statements : new[] { s };

        string Mods(SyntaxTokenList modifiers, bool type = false)
        {
            if (container == "Interface" && !type)
                return "";
            var words = modifiers.Select(m => m.Text switch
            {
                "static" => type || container == "Module" ? "" : "Shared",
                "abstract" when !type => "MustOverride",
                "sealed" when !type => "NotOverridable",
                var w => ToVB[w]
            }).ToList();
            if (!type && !modifiers.Any(m => m.Text is "public" or "private" or "internal" or "protected"))
                words.Insert(0, "Private");
            return string.Concat(words.Where(w => w != "").Select(w => w + " "));
        }

        string Declare(TypeSyntax type, VariableDeclaratorSyntax v) =>
            Id(v.Identifier) + (type.IsVar ? "" : " As " + E(type)) + (v.Initializer == null ? "" : " = " + E(v.Initializer.Value));

        string Params(BaseParameterListSyntax list) => string.Join(", ", list.Parameters.Select(p =>
            (p.Default != null ? "Optional " : "") + (p.Modifiers.Any(m => m.Text is "ref" or "out") ? "ByRef " : p.Modifiers.Any(m => m.Text == "params") ? "ParamArray " : "")
            + Id(p.Identifier) + (p.Type == null ? "" : " As " + E(p.Type)) + (p.Default == null ? "" : " = " + E(p.Default.Value))));

        static string TypeParams(TypeParameterListSyntax list) => list == null ? "" : $"(Of {string.Join(", ", list.Parameters.Select(p => p.Identifier.Text))})";

        string Args(BaseArgumentListSyntax list) => string.Join(", ", list.Arguments.Select(a => (a.NameColon == null ? "" : a.NameColon.Name.Identifier.Text + ":=") + E(a.Expression)));

        // Visual Basic names the interface member that a member implements.
        string Implements(MemberDeclarationSyntax m)
        {
            var symbol = Model.GetDeclaredSymbol(m);
            var type = symbol.ContainingType;
            var names = type.AllInterfaces.SelectMany(i => i.GetMembers()).Where(i => SymbolEqualityComparer.Default.Equals(type.FindImplementationForInterfaceMember(i), symbol))
                .Select(i => VB.SymbolDisplay.ToDisplayString(i.ContainingType, SymbolDisplayFormat.MinimallyQualifiedFormat) + "." + i.Name).ToList();
            return names.Any() ? " Implements " + string.Join(", ", names) : "";
        }

        // The body of a method or accessor: its block, or the expression after =>.
        void Code(BlockSyntax block, ArrowExpressionClauseSyntax arrow, bool returns, string tail)
        {
            level++;
            if (block != null)
                Body(block.Statements, Stmt);
            else
                Line((returns ? "Return " : "") + Expr(arrow.Expression));
            level--;
            Line(tail);
        }

        void Member(SyntaxNode node)
        {
            switch (node)
            {
                case BaseNamespaceDeclarationSyntax ns:
                    Nest("Namespace " + E(ns.Name), ns.Members, Member, "End Namespace");
                    break;
                case EnumDeclarationSyntax en:
                    Nest($"{Mods(en.Modifiers, true)}Enum {en.Identifier.Text}{(en.BaseList == null ? "" : " As " + E(en.BaseList.Types[0].Type))}", en.Members, m =>
                    {
                        var em = (EnumMemberDeclarationSyntax)m;
                        Line(Id(em.Identifier) + (em.EqualsValue == null ? "" : " = " + E(em.EqualsValue.Value)));
                    }, "End Enum");
                    break;
                case TypeDeclarationSyntax td when !(td is RecordDeclarationSyntax):
                    string kind = td is StructDeclarationSyntax ? "Structure" : td is InterfaceDeclarationSyntax ? "Interface" : td.Modifiers.Any(m => m.Text == "static") ? "Module" : "Class";
                    Line($"{Mods(td.Modifiers, true)}{kind} {td.Identifier.Text}{TypeParams(td.TypeParameterList)}");
                    string outer = container;
                    container = kind;
                    level++;
                    foreach (var b in td.BaseList?.Types ?? default)
                        Line((kind == "Interface" || kind == "Class" && Model.GetTypeInfo(b.Type).Type?.TypeKind != TypeKind.Interface ? "Inherits " : "Implements ") + E(b.Type));
                    Body(td.Members, Member);
                    level--;
                    container = outer;
                    Line("End " + kind);
                    break;
                case FieldDeclarationSyntax f:
                    foreach (var v in f.Declaration.Variables)
                        Line(Mods(f.Modifiers) + Declare(f.Declaration.Type, v));
                    break;
                case MethodDeclarationSyntax m:
                    string sub = m.ReturnType is PredefinedTypeSyntax p && p.Keyword.IsKind(SyntaxKind.VoidKeyword) ? "Sub" : null;
                    Line($"{Mods(m.Modifiers)}{sub ?? "Function"} {Id(m.Identifier)}{TypeParams(m.TypeParameterList)}({Params(m.ParameterList)}){(sub != null ? "" : " As " + E(m.ReturnType))}{Implements(m)}");
                    if (m.Body != null || m.ExpressionBody != null)
                        Code(m.Body, m.ExpressionBody, sub == null, "End " + (sub ?? "Function"));
                    break;
                case ConstructorDeclarationSyntax c:
                    Line($"{Mods(c.Modifiers)}Sub New({Params(c.ParameterList)})");
                    if (c.Initializer != null)
                        Line($"    {(c.Initializer.ThisOrBaseKeyword.IsKind(SyntaxKind.BaseKeyword) ? "MyBase" : "Me")}.New({Args(c.Initializer.ArgumentList)})");
                    Code(c.Body, c.ExpressionBody, false, "End Sub");
                    break;
                case PropertyDeclarationSyntax pd:
                    var accessors = pd.AccessorList?.Accessors.ToList() ?? new List<AccessorDeclarationSyntax>();
                    bool readOnly = !accessors.Any(a => !a.Keyword.IsKind(SyntaxKind.GetKeyword));
                    Line($"{Mods(pd.Modifiers)}{(readOnly ? "ReadOnly " : "")}Property {Id(pd.Identifier)} As {E(pd.Type)}{(pd.Initializer == null ? "" : " = " + E(pd.Initializer.Value))}{Implements(pd)}");
                    if (pd.ExpressionBody != null || accessors.Any(a => a.Body != null || a.ExpressionBody != null))
                    {
                        level++;
                        if (pd.ExpressionBody != null)
                        {
                            Line("Get");
                            Code(null, pd.ExpressionBody, true, "End Get");
                        }
                        foreach (var a in accessors)
                        {
                            bool get = a.Keyword.IsKind(SyntaxKind.GetKeyword);
                            Line(string.Concat(a.Modifiers.Select(x => ToVB[x.Text] + " ")) + (get ? "Get" : $"Set(value As {E(pd.Type)})"));
                            Code(a.Body, a.ExpressionBody, get, get ? "End Get" : "End Set");
                        }
                        level--;
                        Line("End Property");
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        // break and continue name the block they leave: the nearest loop, or for break a switch.
        static string Exit(SyntaxNode node, bool inSwitch) => node.Ancestors().Select(a =>
            a is SwitchStatementSyntax && inSwitch ? "Select" : a is ForStatementSyntax || a is ForEachStatementSyntax ? "For" : a is WhileStatementSyntax ? "While" : a is DoStatementSyntax ? "Do" : null)
            .First(k => k != null);

        // The last value of a counter bounded by <, <=, > or >=: one more or one less than the bound.
        string Offset(ExpressionSyntax e, int by) => by == 0 ? E(e) : e is LiteralExpressionSyntax l && l.Token.Value is int i ? (i + by).ToString() : E(e) + (by > 0 ? " + 1" : " - 1");

        void Stmt(SyntaxNode node)
        {
            switch (node)
            {
                case BlockSyntax b:
                    Body(b.Statements, Stmt);
                    break;
                case LocalDeclarationStatementSyntax ld:
                    foreach (var v in ld.Declaration.Variables)
                        Line((ld.IsConst ? "Const " : "Dim ") + Declare(ld.Declaration.Type, v));
                    break;
                case ExpressionStatementSyntax es:
                    Line(Expr(es.Expression));
                    break;
                case IfStatementSyntax i:
                    Nest($"If {E(i.Condition)} Then", Stmts(i.Statement), Stmt, null);
                    while (i.Else?.Statement is IfStatementSyntax ei)
                    {
                        Nest($"ElseIf {E(ei.Condition)} Then", Stmts(ei.Statement), Stmt, null);
                        i = ei;
                    }
                    if (i.Else != null)
                        Nest("Else", Stmts(i.Else.Statement), Stmt, null);
                    Line("End If");
                    break;
                case SwitchStatementSyntax sw:
                    Nest($"Select Case {E(sw.Expression)}", sw.Sections, s =>
                    {
                        var section = (SwitchSectionSyntax)s;
                        Nest(section.Labels.Any(l => l is DefaultSwitchLabelSyntax) ? "Case Else" : "Case " + string.Join(", ", section.Labels.Select(l => E(((CaseSwitchLabelSyntax)l).Value))),
                            section.Statements.Where(x => !(x is BreakStatementSyntax && x == section.Statements.Last())), Stmt, null);
                    }, "End Select");
                    break;
                case ForStatementSyntax f:
                    var counter = f.Declaration.Variables.Single();
                    var bound = (BinaryExpressionSyntax)f.Condition;
                    if (((IdentifierNameSyntax)bound.Left).Identifier.Text != counter.Identifier.Text)
                        throw new NotSupportedException();
                    string step = f.Incrementors.Single() switch
                    {
                        PostfixUnaryExpressionSyntax { OperatorToken.Text: "++" } or PrefixUnaryExpressionSyntax { OperatorToken.Text: "++" } => "",
                        PostfixUnaryExpressionSyntax { OperatorToken.Text: "--" } or PrefixUnaryExpressionSyntax { OperatorToken.Text: "--" } => " Step -1",
                        AssignmentExpressionSyntax { OperatorToken.Text: "+=" } a => " Step " + E(a.Right),
                        AssignmentExpressionSyntax { OperatorToken.Text: "-=" } a => " Step -" + E(a.Right),
                        _ => throw new NotSupportedException()
                    };
                    string to = Offset(bound.Right, bound.OperatorToken.Text switch { "<" => -1, ">" => 1, "<=" or ">=" => 0, _ => throw new NotSupportedException() });
                    Nest($"For {Declare(f.Declaration.Type, counter)} To {to}{step}", Stmts(f.Statement), Stmt, "Next");
                    break;
                case ForEachStatementSyntax fe:
                    Nest($"For Each {Id(fe.Identifier)}{(fe.Type.IsVar ? "" : " As " + E(fe.Type))} In {E(fe.Expression)}", Stmts(fe.Statement), Stmt, "Next");
                    break;
                case WhileStatementSyntax w:
                    Nest($"While {E(w.Condition)}", Stmts(w.Statement), Stmt, "End While");
                    break;
                case DoStatementSyntax d:
                    Nest("Do", Stmts(d.Statement), Stmt, $"Loop While {E(d.Condition)}");
                    break;
                case TryStatementSyntax t:
                    Nest("Try", t.Block.Statements, Stmt, null);
                    foreach (var c in t.Catches)
                        Nest((c.Declaration == null ? "Catch" : $"Catch {(c.Declaration.Identifier.Text == "" ? "ex" : Id(c.Declaration.Identifier))} As {E(c.Declaration.Type)}")
                            + (c.Filter == null ? "" : " When " + E(c.Filter.FilterExpression)), c.Block.Statements, Stmt, null);
                    if (t.Finally != null)
                        Nest("Finally", t.Finally.Block.Statements, Stmt, null);
                    Line("End Try");
                    break;
                case UsingStatementSyntax u:
                    Nest("Using " + (u.Declaration != null ? Declare(u.Declaration.Type, u.Declaration.Variables.Single()) : E(u.Expression)), Stmts(u.Statement), Stmt, "End Using");
                    break;
                case ReturnStatementSyntax r:
                    Line("Return" + (r.Expression == null ? "" : " " + E(r.Expression)));
                    break;
                case ThrowStatementSyntax th:
                    Line("Throw" + (th.Expression == null ? "" : " " + E(th.Expression)));
                    break;
                case BreakStatementSyntax _:
                    Line("Exit " + Exit(node, true));
                    break;
                case ContinueStatementSyntax _:
                    Line("Continue " + Exit(node, false));
                    break;
                case EmptyStatementSyntax _:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        // An expression that stands as a statement: assignments and ++ and -- are statements in Visual Basic.
        string Expr(ExpressionSyntax e)
        {
            switch (e)
            {
                case AssignmentExpressionSyntax a:
                    string op = a.IsKind(SyntaxKind.DivideAssignmentExpression) && Integral(a.Left) ? "\\="
                        : a.IsKind(SyntaxKind.AddAssignmentExpression) && Model.GetTypeInfo(a.Left).Type?.SpecialType == SpecialType.System_String ? "&=" : ToVB[a.OperatorToken.Text];
                    return $"{E(a.Left)} {op} {E(a.Right)}";
                case PostfixUnaryExpressionSyntax p:
                    return $"{E(p.Operand)} {p.OperatorToken.Text[0]}= 1";
                case PrefixUnaryExpressionSyntax p when p.OperatorToken.Text is "++" or "--":
                    return $"{E(p.Operand)} {p.OperatorToken.Text[0]}= 1";
                default:
                    return E(e);
            }
        }

        string E(SyntaxNode node)
        {
            switch (node)
            {
                case LiteralExpressionSyntax l:
                    if (l.Token.Value is string || l.Token.Value is char)
                        return VB.SymbolDisplay.FormatPrimitive(l.Token.Value, true, false);
                    if (!l.IsKind(SyntaxKind.NumericLiteralExpression))
                        return ToVB[l.Token.Text];
                    if (l.Token.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                        return "&H" + l.Token.Text.Substring(2);
                    var m = Number(l.Token.Text);
                    return m.Groups[1].Value + m.Groups[2].Value.ToUpperInvariant() switch
                    {
                        "M" => "D",
                        "D" => "R",
                        "U" => "UI",
                        "LU" => "UL",
                        var s => s
                    };
                case InstanceExpressionSyntax _:
                    return ToVB[node.ToString()];
                case IdentifierNameSyntax id:
                    return Id(id.Identifier);
                case GenericNameSyntax g:
                    return $"{Id(g.Identifier)}(Of {string.Join(", ", g.TypeArgumentList.Arguments.Select(E))})";
                case QualifiedNameSyntax q:
                    return $"{E(q.Left)}.{E(q.Right)}";
                case PredefinedTypeSyntax p:
                    return ToVB[p.Keyword.Text];
                case ArrayTypeSyntax at:
                    return E(at.ElementType) + "()";
                case NullableTypeSyntax nt:
                    return E(nt.ElementType) + "?";
                case MemberAccessExpressionSyntax ma:
                    return $"{E(ma.Expression)}.{E(ma.Name)}";
                case InvocationExpressionSyntax inv:
                    return $"{E(inv.Expression)}({Args(inv.ArgumentList)})";
                case ElementAccessExpressionSyntax ea:
                    return $"{E(ea.Expression)}({Args(ea.ArgumentList)})";
                case ObjectCreationExpressionSyntax oc:
                    return $"New {E(oc.Type)}({(oc.ArgumentList == null ? "" : Args(oc.ArgumentList))})" + (oc.Initializer == null ? "" : " From " + E(oc.Initializer));
                case ArrayCreationExpressionSyntax ac:
                    var sizes = ac.Type.RankSpecifiers[0].Sizes.Where(s => !(s is OmittedArraySizeExpressionSyntax));
                    return $"New {E(ac.Type.ElementType)}({string.Join(", ", sizes.Select(s => Offset(s, -1)))}) {(ac.Initializer == null ? "{}" : E(ac.Initializer))}";
                case ImplicitArrayCreationExpressionSyntax ia:
                    return E(ia.Initializer);
                case InitializerExpressionSyntax ie:
                    return $"{{{string.Join(", ", ie.Expressions.Select(E))}}}";
                case BinaryExpressionSyntax b:
                    string left = E(b.Left), right = E(b.Right);
                    switch (b.Kind())
                    {
                        case SyntaxKind.CoalesceExpression:
                            return $"If({left}, {right})";
                        case SyntaxKind.IsExpression:
                            return $"TypeOf {left} Is {right}";
                        case SyntaxKind.AsExpression:
                            return $"TryCast({left}, {right})";
                        case SyntaxKind.EqualsExpression when b.Right.IsKind(SyntaxKind.NullLiteralExpression):
                            return $"{left} Is Nothing";
                        case SyntaxKind.NotEqualsExpression when b.Right.IsKind(SyntaxKind.NullLiteralExpression):
                            return $"{left} IsNot Nothing";
                        case SyntaxKind.DivideExpression when Integral(b.Left) && Integral(b.Right):
                            return $"{left} \\ {right}";
                        case SyntaxKind.AddExpression when Model.GetTypeInfo(b).Type?.SpecialType == SpecialType.System_String:
                            return $"{left} & {right}";
                    }
                    return $"{left} {ToVB[b.OperatorToken.Text]} {right}";
                case PrefixUnaryExpressionSyntax pu:
                    string word = ToVB[pu.OperatorToken.Text];
                    return word + (char.IsLetter(word[0]) ? " " : "") + E(pu.Operand);
                case ParenthesizedExpressionSyntax pe:
                    return $"({E(pe.Expression)})";
                case CastExpressionSyntax c:
                    return $"CType({E(c.Expression)}, {E(c.Type)})";
                case ConditionalExpressionSyntax ce:
                    return $"If({E(ce.Condition)}, {E(ce.WhenTrue)}, {E(ce.WhenFalse)})";
                case TypeOfExpressionSyntax to:
                    return $"GetType({E(to.Type)})";
                case LambdaExpressionSyntax lambda:
                    bool sub = (Model.GetSymbolInfo(lambda).Symbol as IMethodSymbol)?.ReturnsVoid == true;
                    string parameters = lambda is SimpleLambdaExpressionSyntax sl ? Id(sl.Parameter.Identifier) : Params(((ParenthesizedLambdaExpressionSyntax)lambda).ParameterList);
                    return $"{(sub ? "Sub" : "Function")}({parameters}) {(sub ? Expr((ExpressionSyntax)lambda.Body) : E(lambda.Body))}";
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
