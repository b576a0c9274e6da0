namespace WindowsApplication1

{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class About : System.Windows.Forms.Form
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        public About()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Label1 = new System.Windows.Forms.Label();
            OKButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(12, 12);
            Label1.Name = "Label1";
            Label1.Text = "Code Convert v1.1\r\n\r\nConverts VB.NET code to C# and C# code to VB.NET.";
            // 
            // OKButton
            // 
            OKButton.Location = new System.Drawing.Point(237, 64);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.Text = "OK";
            OKButton.Click += OKButton_Click;
            // 
            // About
            // 
            AcceptButton = OKButton;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(324, 99);
            Controls.Add(OKButton);
            Controls.Add(Label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "About";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "About";
            ResumeLayout(false);
            PerformLayout();
        }

        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Button OKButton;
    }
}
