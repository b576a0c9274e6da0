/*
 * Handles the form's events. The two buttons run one editor's text through ConversionLoader and
 * write the result into the other editor. The Open menu loads a chosen file into the editor that
 * matches its extension. A timer keeps setting each convert button and Clear item to enabled or
 * disabled, depending on whether its source editor holds any text. Because the timer rewrites
 * these Enabled flags, the enabling done on file open only lasts until the next tick.
 */
using CodeConvert.CodeConvertor;
using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsApplication1

{
    public partial class Form1
    {
        private void Button1_Click(object sender, EventArgs e)
        {
            txtCSharp.Text = ConversionLoader.ConvertVBToCSharp(txtVBnet.Text);
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            txtVBnet.Text = ConversionLoader.ConvertCSharpToVB(txtCSharp.Text);
        }

        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ofd.Filter = "CSharp Files (*.cs)|*.cs|VB Files (*.vb)|*.vb";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string fileName = ofd.FileName;

                // The check ignores case, so "A.CS" counts as C#; any other file, whichever filter
                // was picked, goes to the VB editor.
                if (fileName.EndsWith(".cs", StringComparison.OrdinalIgnoreCase))
                {
                    txtCSharp.Language = FastColoredTextBoxNS.Language.CSharp;
                    txtCSharp.Text = File.ReadAllText(fileName);
                    Button2.Enabled = true;
                    Button1.Enabled = false;
                }
                else
                {
                    txtVBnet.Text = File.ReadAllText(fileName);
                    txtVBnet.Language = FastColoredTextBoxNS.Language.VB;
                    Button2.Enabled = false;
                    Button1.Enabled = true;
                }
            }
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Button2 converts from txtCSharp and Button1 from txtVBnet, so each button is enabled
            // only while its source editor is not empty.
            if (string.Compare(txtCSharp.Text, "") == 0)
            {
                Button2.Enabled = false;
                ClearToolStripMenuItem1.Enabled = false;
            }
            else
            {
                Button2.Enabled = true;
                ClearToolStripMenuItem1.Enabled = true;
            }

            if (string.Compare(txtVBnet.Text, "") == 0)
            {
                Button1.Enabled = false;
                ClearToolStripMenuItem.Enabled = false;
            }
            else
            {
                Button1.Enabled = true;
                ClearToolStripMenuItem.Enabled = true;
            }
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            My.MyProject.Forms.About.Show();
        }

        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            txtVBnet.Text = "";
        }

        private void ClearToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            txtCSharp.Text = "";
        }

        private void AlwaysOnTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick toggles Checked before Click is raised, so TopMost follows the new
            // check state.
            if (AlwaysOnTopToolStripMenuItem.Checked)
                TopMost = true;
            else
            {
                TopMost = false;
            }
        }
    }
}
