/*
 * Drives a live, shown Form1 through its controls. xUnit builds a fresh form for each test and
 * disposes it after. WaitFor pumps the message loop so the form's timer can run and update which
 * buttons and Clear items are enabled. The tests cover converting both ways, the enabling rule,
 * Clear, Always on top, and reopening the About window.
 */
using System;
using System.Windows.Forms;
using WindowsApplication1;
using WindowsApplication1.My;
using Xunit;

namespace CodeConvert.Tests;

// The window's jobs on Form1, shown so that clicks and the timer work.
public class FormTests : IDisposable
{
    readonly Form1 form = new Form1();

    public FormTests() => form.Show();

    public void Dispose() => form.Dispose();

    /// <summary>
    /// Polls the condition while processing Windows messages for up to ten seconds, then asserts
    /// it, so a condition that never holds fails the test.
    /// </summary>
    static void WaitFor(Func<bool> condition)
    {
        for (var end = DateTime.Now.AddSeconds(10); !condition() && DateTime.Now < end;)
            Application.DoEvents();
        Assert.True(condition());
    }

    [Fact]
    public void ConvertButtonsFillTheOtherBox()
    {
        form.txtVBnet.Text = "Module M\nEnd Module";
        // The timer enables the button only after it has seen text in the box, so the click has to
        // wait for it.
        WaitFor(() => form.Button1.Enabled);
        form.Button1.PerformClick();
        Assert.StartsWith("static class M", form.txtCSharp.Text);
        WaitFor(() => form.Button2.Enabled);
        form.Button2.PerformClick();
        // The round trip gives back the module with each line ending in the platform newline.
        Assert.Equal($"Module M{Environment.NewLine}End Module{Environment.NewLine}", form.txtVBnet.Text);
    }

    [Fact]
    public void TimerEnablesAButtonAndClearWhileItsBoxHoldsText()
    {
        // With both boxes empty, the timer disables all four controls.
        WaitFor(() => !form.Button1.Enabled && !form.ClearToolStripMenuItem.Enabled && !form.Button2.Enabled && !form.ClearToolStripMenuItem1.Enabled);
        form.txtCSharp.Text = "C";
        WaitFor(() => form.Button2.Enabled && form.ClearToolStripMenuItem1.Enabled);
        // Each box governs only its own button and Clear item, so C# text leaves Button1 disabled.
        Assert.False(form.Button1.Enabled);
    }

    [Fact]
    public void ClearEmptiesItsBox()
    {
        form.txtVBnet.Text = "VB";
        form.txtCSharp.Text = "C";
        WaitFor(() => form.ClearToolStripMenuItem.Enabled && form.ClearToolStripMenuItem1.Enabled);
        form.ClearToolStripMenuItem.PerformClick();
        Assert.Equal("", form.txtVBnet.Text);
        Assert.Equal("C", form.txtCSharp.Text);
        form.ClearToolStripMenuItem1.PerformClick();
        Assert.Equal("", form.txtCSharp.Text);
    }

    [Fact]
    public void AlwaysOnTopTogglesTopMost()
    {
        form.AlwaysOnTopToolStripMenuItem.PerformClick();
        Assert.True(form.TopMost);
        form.AlwaysOnTopToolStripMenuItem.PerformClick();
        Assert.False(form.TopMost);
    }

    [Fact]
    public void AboutShowsTheAboutWindowAgainAfterOK()
    {
        form.AboutToolStripMenuItem.PerformClick();
        var about = MyProject.Forms.About;
        Assert.True(about.Visible);
        about.OKButton.PerformClick();
        // Clicking OK disposes the About form.
        Assert.True(about.IsDisposed);
        form.AboutToolStripMenuItem.PerformClick();
        // After disposal the default instance hands out a usable About form again.
        Assert.True(MyProject.Forms.About.Visible);
        // Closed here so no About window outlives the test.
        MyProject.Forms.About.Close();
    }
}
