/*
 * Tests the two converters by converting a sample program in each direction, compiling both the
 * source and the converted text in memory with Roslyn, running Compute(5) from each, and requiring
 * equal results. The samples mix loops, Select and switch, string escapes, lambdas, exceptions,
 * ByRef arguments and properties, so a wrong translation changes the returned string or breaks
 * compilation. Two more tests check that an unsupported construct becomes a marked comment, and
 * that text with syntax errors yields only the parser's messages as comments.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.VisualBasic;
using Xunit;
using static CodeConvert.CodeConvertor.ConversionLoader;

namespace CodeConvert.Tests;

public class ConversionTests
{
    /// <summary>
    /// Each doubled quote in this verbatim string is one quote in the VB text. Swap passes total
    /// ByRef and sets it to n, so the C# output must pass it by reference to match. The operators
    /// \, Mod, / and ^ each need a different C# form.
    /// </summary>
    const string VBSample = @"Imports System
' One of each
Module Sample
    Function Compute(ByVal n As Integer) As String
        Dim squares(n - 1) As Integer
        Dim total As Integer
        For i As Integer = n - 1 To 0 Step -1
            squares(i) = i * i
        Next
        For Each item As Integer In New Integer() {3, 1, 4}
            If item > 3 AndAlso Not item = 5 Then
                total += item \ 2
            ElseIf item = 1 OrElse item < 0 Then
                Continue For
            Else
                total -= squares(2) Mod 3
            End If
        Next
        Dim text As String = "" """""" & total & """""""" & ""x""c
        Select Case total
            Case 0, 2
                text &= ""low""
            Case Else
                Swap(total, n)
        End Select
        Do
            total += 1
            If total > 10 Then Exit Do
        Loop Until total * total > 50
        Dim o As Object = text
        If TypeOf o Is String AndAlso TryCast(o, String) IsNot Nothing Then text &= CType(o, String).Length
        Dim twice = Function(x As Integer) x * 2
        Try
            Throw New InvalidOperationException(If(Nothing, ""boom""))
        Catch ex As InvalidOperationException
            text &= ex.Message
        Finally
            text &= (7 / 2) & twice(n) & If(n > 2, ""big"", ""small"") & 2 ^ 3
        End Try
        Return text & squares(1)
    End Function

    Sub Swap(ByRef a As Integer, ByRef b As Integer)
        a = b
    End Sub
End Module
";

    /// <summary>
    /// With n = 5, squares[2] is 4, so the switch takes the low branch. The loop adds 7 / 2 = 3
    /// until total is 21. The Counter's Count becomes 7. The lambda then subtracts 5 from the
    /// captured total, so the result ends in c=7, Counter and 16.
    /// </summary>
    const string CSharpSample = @"using System;
namespace Samples
{
    // Counts from a start
    public class Counter
    {
        private int current;
        public string Name { get; set; } = ""c"";

        public Counter(int start)
        {
            current = start;
        }

        public int Count
        {
            get { return current; }
            set { current = value; }
        }

        public virtual string Describe() => Name + ""="" + Count;
    }

    public static class Sample
    {
        public static string Compute(int n)
        {
            int[] squares = new int[n];
            int total = 0;
            for (int i = 0; i < n; i++)
                squares[i] = i * i;
            string text = "" \"""" + total + ""\""\t"" + 'x';
            switch (squares[2])
            {
                case 0:
                case 4:
                    text += ""low"";
                    break;
                default:
                    text += ""high"";
                    break;
            }
            while (total < 20)
                total += 7 / 2;
            var found = (object)new Counter(n) as Counter;
            if (found is Counter && found != null)
                found.Count += 2;
            Action<int> add = x => total -= x;
            add(5);
            text += (7.0 / 2) + found.Describe() + typeof(Counter).Name;
            return text + total;
        }
    }
}
";

    /// <summary>
    /// Both compilations get the core library and the Microsoft.VisualBasic assembly, whose runtime
    /// helpers compiled VB code calls.
    /// </summary>
    static readonly MetadataReference[] References = { MetadataReference.CreateFromFile(typeof(object).Assembly.Location), MetadataReference.CreateFromFile(typeof(Microsoft.VisualBasic.Constants).Assembly.Location) };

    // Compiles the code as a project of its language would and runs Compute(5) of the type.
    static string Run(string code, bool vb, string type)
    {
        var image = new MemoryStream();
        // The global import of Microsoft.VisualBasic stands in for the Imports a VB project adds
        // by default. Either way the code is emitted as a library into the memory stream.
        var result = (vb ? VisualBasicCompilation.Create("VB", new[] { VisualBasicSyntaxTree.ParseText(code) }, References,
                new VisualBasicCompilationOptions(OutputKind.DynamicallyLinkedLibrary, globalImports: GlobalImport.Parse(new[] { "Microsoft.VisualBasic" })))
            : (Compilation)CSharpCompilation.Create("CS", new[] { CSharpSyntaxTree.ParseText(code) }, References, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary))).Emit(image);
        // If compilation fails, the diagnostics become the failure message, so errors in converted
        // text show up directly.
        Assert.True(result.Success, string.Join("\n", result.Diagnostics));
        // GetType needs the namespace-qualified name, and Invoke with a null target works only
        // because Compute is static, or Shared in a VB module.
        return (string)Assembly.Load(image.ToArray()).GetType(type).GetMethod("Compute").Invoke(null, new object[] { 5 });
    }

    [Fact]
    public void VBModuleConvertsToCSharpThatCompilesAndGivesTheSameResult()
    {
        string converted = ConvertVBToCSharp(VBSample);
        // Replace makes the expected lines use the platform newline. The VB comment must survive
        // as a C# comment, and the Module must become a static class.
        Assert.StartsWith("using System;\n// One of each\nstatic class Sample\n".Replace("\n", Environment.NewLine), converted);
        Assert.Equal(Run(VBSample, true, "Sample"), Run(converted, false, "Sample"));
    }

    [Fact]
    public void CSharpClassConvertsToVBThatCompilesAndGivesTheSameResult()
    {
        string converted = ConvertCSharpToVB(CSharpSample);
        Assert.Contains("    ' Counts from a start" + Environment.NewLine + "    Public Class Counter", converted);
        // The type is looked up as Samples.Sample because the C# sample declares a namespace.
        Assert.Equal(Run(CSharpSample, false, "Samples.Sample"), Run(converted, true, "Samples.Sample"));
    }

    [Fact]
    public void ConstructOutsideTheListComesOutAsMarkedComment()
    {
        // checked is outside what the converter handles, so the whole statement comes out as a VB
        // comment with this prefix.
        Assert.Contains("' Not converted: int x = checked(1 + 2);", ConvertCSharpToVB("class C { void S() { int x = checked(1 + 2); } }"));
    }

    [Fact]
    public void TextWithSyntaxErrorsGivesTheParserMessagesOnly()
    {
        // The unclosed parameter list on the second line gives two parser errors. Each becomes a
        // C# comment line numbered from 1, and no converted code follows.
        Assert.Equal("// Line 2: Identifier expected." + Environment.NewLine + "// Line 2: ')' expected." + Environment.NewLine, ConvertVBToCSharp("Module M\r\n    Sub S(\r\n    End Sub\r\nEnd Module"));
    }
}
