using System;
using System.Threading;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

namespace CodeConvert.Tests
{
    // The main window's jobs, on Form1 as the program starts it, shown so that its clicks and its timer work.
    public class FormTests
    {
        static void WithForm(Action<Form1> test)
        {
            using (var form = new Form1())
            {
                form.Show();
                test(form);
            }
        }

        static void WaitFor(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        [Fact]
        public void ConvertButtonsFillTheOtherBox() => WithForm(form =>
        {
            form.txtVBnet.Text = "Module M\r\n    Dim x As Integer = 1\r\nEnd Module\r\n";
            WaitFor(() => form.Button1.Enabled);
            form.Button1.PerformClick();
            Assert.Contains("static class M", form.txtCSharp.Text);
            Assert.Contains("static int x = 1;", form.txtCSharp.Text);

            form.txtCSharp.Text = "class C { bool b = true; }";
            WaitFor(() => form.Button2.Enabled);
            form.Button2.PerformClick();
            Assert.Contains("Class C", form.txtVBnet.Text);
            Assert.Contains("Private b As Boolean = True", form.txtVBnet.Text);
        });

        [Fact]
        public void TimerEnablesButtonAndClearOnlyWhileTheBoxHoldsText() => WithForm(form =>
        {
            WaitFor(() => !form.Button1.Enabled && !form.ClearToolStripMenuItem.Enabled && !form.Button2.Enabled && !form.ClearToolStripMenuItem1.Enabled);
            form.txtCSharp.Text = "class C { }";
            WaitFor(() => form.Button2.Enabled && form.ClearToolStripMenuItem1.Enabled);
            Assert.False(form.Button1.Enabled);
        });

        [Fact]
        public void ClearEmptiesItsBox() => WithForm(form =>
        {
            form.txtVBnet.Text = "Module M\r\nEnd Module";
            form.txtCSharp.Text = "class C { }";
            WaitFor(() => form.ClearToolStripMenuItem.Enabled && form.ClearToolStripMenuItem1.Enabled);
            form.ClearToolStripMenuItem.PerformClick();
            Assert.Equal("", form.txtVBnet.Text);
            Assert.Equal("class C { }", form.txtCSharp.Text);
            form.ClearToolStripMenuItem1.PerformClick();
            Assert.Equal("", form.txtCSharp.Text);
        });

        [Fact]
        public void AlwaysOnTopTogglesTopMost() => WithForm(form =>
        {
            form.AlwaysOnTopToolStripMenuItem.PerformClick();
            Assert.True(form.TopMost);
            form.AlwaysOnTopToolStripMenuItem.PerformClick();
            Assert.False(form.TopMost);
        });

        [Fact]
        public void AboutShowsTheAboutWindowEachTime() => WithForm(form =>
        {
            form.AboutToolStripMenuItem.PerformClick();
            var about = WindowsApplication1.My.MyProject.Forms.About;
            Assert.True(about.Visible);
            Assert.Equal("Code Convert v1.1", about.Label1.Text);
            about.OKButton.PerformClick();
            Assert.True(about.IsDisposed);
            form.AboutToolStripMenuItem.PerformClick();
            Assert.True(WindowsApplication1.My.MyProject.Forms.About.Visible);
            WindowsApplication1.My.MyProject.Forms.About.Close();
        });
    }
}
