using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CodeConvert.CodeConvertor;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.VisualBasic;
using Xunit;

namespace CodeConvert.Tests
{
    public class ConversionTests
    {
        const string VBSample = @"Imports System
Imports System.Collections.Generic

Namespace Samples
    ' A shape with a base class and an interface
    Public Interface ICounter
        Function Count() As Integer
    End Interface

    Public MustInherit Class Shape
        Public MustOverride Function Area() As Double
    End Class

    Public Class Square
        Inherits Shape
        Implements ICounter
        Private ReadOnly side As Double
        Public Property Name As String = ""square""

        Public Sub New(ByVal side As Double)
            Me.side = side
        End Sub

        Public Overrides Function Area() As Double
            Return side ^ 2
        End Function

        Public Function Count() As Integer Implements ICounter.Count
            Return 4
        End Function
    End Class

    Public Enum Kind
        Small
        Large = 5
    End Enum

    Public Structure Pair
        Public A As Integer
        Public B As Integer
    End Structure

    Public Module Sample
        Private Const Limit As Integer = 10

        Public Function Compute(ByVal n As Integer, Optional ByVal label As String = ""n"") As String
            Dim items As New List(Of Integer) From {3, 1, 4}
            Dim squares(n - 1) As Integer
            Dim total As Integer
            For i As Integer = 0 To n - 1
                squares(i) = i * i
                total += squares(i) Mod 7
            Next
            For Each item As Integer In items
                If item > 2 AndAlso Not item = 4 Then
                    total -= item
                ElseIf item = 4 OrElse item < 0 Then
                    total += item \ 3
                Else
                    Continue For
                End If
            Next
            Dim text As String = label & "": """""" & total & """"""""
            Select Case total Mod 3
                Case 0, 1
                    text &= "" low""
                Case Else
                    text &= "" high""
            End Select
            Dim k As Integer = 0
            Do
                k += 1
                If k > Limit Then Exit Do
            Loop Until k * k > total
            While k > 0
                k -= 2
            End While
            Dim shape As Shape = New Square(1.5)
            Dim sq = TryCast(shape, Square)
            If TypeOf shape Is Square AndAlso sq IsNot Nothing Then text &= "" "" & sq.Name & shape.Area()
            Dim twice As Func(Of Integer, Integer) = Function(x As Integer) x * 2
            Dim p As Pair
            p.A = 7 : p.B = 2
            Swap(p.A, p.B)
            Try
                Dim o As Object = Nothing
                text &= If(o, ""none"") & CType(First(items), Object).ToString()
                Throw New InvalidOperationException(""boom"")
            Catch ex As InvalidOperationException
                text &= "" "" & ex.Message
            Finally
                text &= "" "" & (p.A / p.B) & "" "" & twice(n) & "" "" & CInt(Kind.Large) & "" "" & If(n > 2, ""big"", ""small"")
            End Try
            Using reader As New System.IO.StringReader(""done"")
                text &= "" "" & reader.ReadToEnd()
            End Using
            Return text & "" "" & DirectCast(squares, Integer()).Length & GetType(Square).Name
        End Function

        Function First(Of T)(ByVal xs As List(Of T)) As T
            Return xs(0)
        End Function

        Private Sub Swap(ByRef a As Integer, ByRef b As Integer)
            Dim t As Integer = a
            a = b
            b = t
        End Sub
    End Module
End Namespace
";

        const string CSharpSample = @"using System;
using System.Collections.Generic;

namespace Samples
{
    // A named counter
    public interface INamed
    {
        string Name { get; }
    }

    public class Counter : INamed
    {
        private int current;
        public const int Limit = 10;
        public string Name { get; set; } = ""counter"";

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
        public static string Compute(int n, string label = ""n"")
        {
            var items = new List<int> { 3, 1, 4 };
            int[] squares = new int[n];
            int total = 0;
            for (int i = 0; i < n; i++)
            {
                squares[i] = i * i;
                total += squares[i] % 7;
            }
            foreach (int item in items)
            {
                if (item > 2 && !(item == 4))
                    total -= item;
                else if (item == 4 || item < 0)
                    total += item / 3;
                else
                    continue;
            }
            string text = label + "": \"""" + total + ""\""\t"";
            switch (total % 3)
            {
                case 0:
                case 1:
                    text += ""low"";
                    break;
                default:
                    text += ""high"";
                    break;
            }
            int k = 0;
            do
            {
                k++;
                if (k > Counter.Limit) break;
            } while (k * k <= total);
            while (k > 0)
                k -= 2;
            object shape = new Counter(n);
            var found = shape as Counter;
            if (shape is Counter && found != null)
                text += "" "" + found.Describe();
            Func<int, int> twice = x => x * 2;
            Swap(ref k, ref n);
            try
            {
                object o = null;
                text += (o ?? ""none"") + ((object)items[0]).ToString();
                throw new InvalidOperationException(""boom"");
            }
            catch (InvalidOperationException ex)
            {
                text += "" "" + ex.Message;
            }
            finally
            {
                text += "" "" + (7 / 2) + "" "" + (7.0 / 2) + "" "" + twice(n) + "" "" + (n > 2 ? ""big"" : ""small"") + "" "" + typeof(Counter).Name;
            }
            using (var reader = new System.IO.StringReader(""done""))
            {
                text += "" "" + reader.ReadToEnd();
            }
            return text;
        }

        private static void Swap(ref int a, ref int b)
        {
            int t = a;
            a = b;
            b = t;
        }
    }
}
";

        static readonly MetadataReference[] References = new[] { typeof(object), typeof(Uri), typeof(Enumerable), typeof(Microsoft.VisualBasic.Constants) }
            .Select(t => MetadataReference.CreateFromFile(t.Assembly.Location)).ToArray();

        // Compiles the code, as a Visual Basic project does with Microsoft.VisualBasic imported, and runs Samples.Sample.Compute(5).
        static string Run(Compilation compilation)
        {
            using (var image = new MemoryStream())
            {
                var result = compilation.Emit(image);
                Assert.True(result.Success, string.Join(Environment.NewLine, result.Diagnostics));
                return (string)Assembly.Load(image.ToArray()).GetType("Samples.Sample").GetMethod("Compute").Invoke(null, new object[] { 5, "n" });
            }
        }

        static string RunVB(string code) => Run(VisualBasicCompilation.Create("VB" + Guid.NewGuid(), new[] { VisualBasicSyntaxTree.ParseText(code) }, References,
            new VisualBasicCompilationOptions(OutputKind.DynamicallyLinkedLibrary, globalImports: GlobalImport.Parse(new[] { "Microsoft.VisualBasic" }))));

        static string RunCSharp(string code) => Run(CSharpCompilation.Create("CS" + Guid.NewGuid(), new[] { CSharpSyntaxTree.ParseText(code) }, References,
            new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary)));

        [Fact]
        public void VBSampleConvertsToCSharpThatCompilesAndGivesTheSameResult()
        {
            string converted = ConversionLoader.ConvertVBToCSharp(VBSample);
            Assert.DoesNotContain("Not converted", converted);
            Assert.Contains("// A shape with a base class and an interface", converted);
            Assert.Equal(RunVB(VBSample), RunCSharp(converted));
        }

        [Fact]
        public void CSharpSampleConvertsToVBThatCompilesAndGivesTheSameResult()
        {
            string converted = ConversionLoader.ConvertCSharpToVB(CSharpSample);
            Assert.DoesNotContain("Not converted", converted);
            Assert.Contains("' A named counter", converted);
            Assert.Equal(RunCSharp(CSharpSample), RunVB(converted));
        }

        [Fact]
        public void ConstructOutsideTheListComesOutAsMarkedComment()
        {
            string cs = ConversionLoader.ConvertVBToCSharp("Module M\r\n    Sub S()\r\n        AddHandler E, AddressOf S\r\n    End Sub\r\nEnd Module\r\n");
            Assert.Contains("// Not converted: AddHandler E, AddressOf S", cs);
            Assert.Contains("public static void S()", cs);
            string vb = ConversionLoader.ConvertCSharpToVB("class C { void S() { int x = checked(1 + 2); } }");
            Assert.Contains("' Not converted: int x = checked(1 + 2);", vb);
            Assert.Contains("Private Sub S()", vb);
        }

        [Fact]
        public void TextWithSyntaxErrorsGivesTheParserMessagesOnly()
        {
            string cs = ConversionLoader.ConvertVBToCSharp("Module M\r\n    Sub S(\r\nEnd Module\r\n");
            Assert.StartsWith("// Line 2: ", cs);
            Assert.All(cs.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries), line => Assert.StartsWith("// Line ", line));
            string vb = ConversionLoader.ConvertCSharpToVB("class C { void S() { int x = ; } }");
            Assert.Equal("' Line 1: Invalid expression term ';'" + Environment.NewLine, vb);
        }
    }
}
