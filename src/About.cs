/*
 * Closes the About window when its OK button is clicked.
 */
using System;

namespace WindowsApplication1

{
    public partial class About
    {
        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
