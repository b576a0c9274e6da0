using System;
using System.Runtime.CompilerServices;

namespace WindowsApplication1

{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class About : System.Windows.Forms.Form
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        public About() : base()
        {
            InitializeComponent();
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Label1 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            OKButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(12, 12);
            Label1.Name = "Label1";
            Label1.TabIndex = 1;
            Label1.Text = "Code Convert v1.1";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(12, 36);
            Label2.Name = "Label2";
            Label2.TabIndex = 2;
            Label2.Text = "Converts VB.NET code to C# and C# code to VB.NET.";
            // 
            // OKButton
            // 
            OKButton.Location = new System.Drawing.Point(237, 64);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.TabIndex = 0;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            // 
            // About
            // 
            AcceptButton = OKButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(324, 99);
            Controls.Add(OKButton);
            Controls.Add(Label2);
            Controls.Add(Label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "About";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "About";
            ResumeLayout(false);
            PerformLayout();
        }

        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Button _OKButton;

        internal System.Windows.Forms.Button OKButton
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _OKButton;
            }

            [MethodImpl(MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                EventHandler value_Click = OKButton_Click;
                if (_OKButton != null)
                {
                    _OKButton.Click -= value_Click;
                }

                _OKButton = value;
                if (_OKButton != null)
                {
                    _OKButton.Click += value_Click;
                }
            }
        }
    }
}
