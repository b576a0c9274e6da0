using System.Runtime.CompilerServices;

namespace WindowsApplication1

{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class Form1 : System.Windows.Forms.Form
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        public Form1()
        {
            InitializeComponent();
        }

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            txtVBnet = new FastColoredTextBoxNS.FastColoredTextBox();
            txtCSharp = new FastColoredTextBoxNS.FastColoredTextBox();
            Button1 = new System.Windows.Forms.Button();
            Button2 = new System.Windows.Forms.Button();
            ofd = new System.Windows.Forms.OpenFileDialog();
            MenuStrip1 = new System.Windows.Forms.MenuStrip();
            FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Label1 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            Timer1 = new System.Windows.Forms.Timer(components);
            HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            ClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ContextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(components);
            ClearToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            AlwaysOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            MenuStrip1.SuspendLayout();
            ContextMenuStrip1.SuspendLayout();
            ContextMenuStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // txtVBnet
            // 
            txtVBnet.AutoScrollMinSize = new System.Drawing.Size(25, 15);
            txtVBnet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            txtVBnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            txtVBnet.ContextMenuStrip = ContextMenuStrip1;
            txtVBnet.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtVBnet.Language = FastColoredTextBoxNS.Language.VB;
            txtVBnet.LineNumberColor = System.Drawing.Color.Black;
            txtVBnet.Location = new System.Drawing.Point(323, 27);
            txtVBnet.Name = "txtVBnet";
            txtVBnet.Size = new System.Drawing.Size(305, 299);
            txtVBnet.TabIndex = 1;
            // 
            // txtCSharp
            // 
            txtCSharp.AutoScrollMinSize = new System.Drawing.Size(25, 15);
            txtCSharp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            txtCSharp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            txtCSharp.ContextMenuStrip = ContextMenuStrip2;
            txtCSharp.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtCSharp.Language = FastColoredTextBoxNS.Language.CSharp;
            txtCSharp.LineNumberColor = System.Drawing.Color.Black;
            txtCSharp.Location = new System.Drawing.Point(12, 27);
            txtCSharp.Name = "txtCSharp";
            txtCSharp.Size = new System.Drawing.Size(305, 299);
            txtCSharp.TabIndex = 2;
            // 
            // Button1
            // 
            Button1.Location = new System.Drawing.Point(323, 332);
            Button1.Name = "Button1";
            Button1.Size = new System.Drawing.Size(305, 23);
            Button1.TabIndex = 3;
            Button1.Text = "VB to C#";
            Button1.UseVisualStyleBackColor = true;
            // 
            // Button2
            // 
            Button2.Location = new System.Drawing.Point(12, 332);
            Button2.Name = "Button2";
            Button2.Size = new System.Drawing.Size(305, 23);
            Button2.TabIndex = 4;
            Button2.Text = "C# to VB";
            Button2.UseVisualStyleBackColor = true;
            // 
            // ofd
            // 
            // 
            // MenuStrip1
            // 
            MenuStrip1.BackColor = System.Drawing.Color.White;
            MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { FileToolStripMenuItem, HelpToolStripMenuItem });
            MenuStrip1.Location = new System.Drawing.Point(0, 0);
            MenuStrip1.Name = "MenuStrip1";
            MenuStrip1.Size = new System.Drawing.Size(640, 24);
            MenuStrip1.TabIndex = 6;
            MenuStrip1.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { AlwaysOnTopToolStripMenuItem, ToolStripSeparator1, OpenToolStripMenuItem });
            FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            FileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            FileToolStripMenuItem.Text = "&File";
            // 
            // OpenToolStripMenuItem
            // 
            OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            OpenToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
            OpenToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            OpenToolStripMenuItem.Text = "Open";
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(454, 11);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(61, 13);
            Label1.TabIndex = 7;
            Label1.Text = "Visual Basic";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(141, 11);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(42, 13);
            Label2.TabIndex = 8;
            Label2.Text = "CSharp";
            // 
            // Timer1
            // 
            Timer1.Enabled = true;
            // 
            // HelpToolStripMenuItem
            // 
            HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { AboutToolStripMenuItem });
            HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            HelpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            HelpToolStripMenuItem.Text = "Help";
            // 
            // AboutToolStripMenuItem
            // 
            AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            AboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            AboutToolStripMenuItem.Text = "About";
            // 
            // ContextMenuStrip1
            // 
            ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ClearToolStripMenuItem });
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            ContextMenuStrip1.Size = new System.Drawing.Size(100, 26);
            // 
            // ClearToolStripMenuItem
            // 
            ClearToolStripMenuItem.Name = "ClearToolStripMenuItem";
            ClearToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            ClearToolStripMenuItem.Text = "Clear";
            // 
            // ContextMenuStrip2
            // 
            ContextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ClearToolStripMenuItem1 });
            ContextMenuStrip2.Name = "ContextMenuStrip2";
            ContextMenuStrip2.Size = new System.Drawing.Size(100, 26);
            // 
            // ClearToolStripMenuItem1
            // 
            ClearToolStripMenuItem1.Name = "ClearToolStripMenuItem1";
            ClearToolStripMenuItem1.Size = new System.Drawing.Size(99, 22);
            ClearToolStripMenuItem1.Text = "Clear";
            // 
            // AlwaysOnTopToolStripMenuItem
            // 
            AlwaysOnTopToolStripMenuItem.CheckOnClick = true;
            AlwaysOnTopToolStripMenuItem.Name = "AlwaysOnTopToolStripMenuItem";
            AlwaysOnTopToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            AlwaysOnTopToolStripMenuItem.Text = "Always on top";
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(640, 368);
            Controls.Add(Label2);
            Controls.Add(Label1);
            Controls.Add(Button2);
            Controls.Add(Button1);
            Controls.Add(txtCSharp);
            Controls.Add(txtVBnet);
            Controls.Add(MenuStrip1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = MenuStrip1;
            Name = "Form1";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Code Convert v1.1";
            MenuStrip1.ResumeLayout(false);
            MenuStrip1.PerformLayout();
            ContextMenuStrip1.ResumeLayout(false);
            ContextMenuStrip2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        internal FastColoredTextBoxNS.FastColoredTextBox txtVBnet;
        internal FastColoredTextBoxNS.FastColoredTextBox txtCSharp;
        private System.Windows.Forms.Button _Button1;

        internal System.Windows.Forms.Button Button1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Button1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (_Button1 != null)
                {
                    _Button1.Click -= Button1_Click;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += Button1_Click;
                }
            }
        }

        private System.Windows.Forms.Button _Button2;

        internal System.Windows.Forms.Button Button2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Button2;
            }

            [MethodImpl(MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (_Button2 != null)
                {
                    _Button2.Click -= Button2_Click;
                }

                _Button2 = value;
                if (_Button2 != null)
                {
                    _Button2.Click += Button2_Click;
                }
            }
        }

        internal System.Windows.Forms.OpenFileDialog ofd;
        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _OpenToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _OpenToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (_OpenToolStripMenuItem != null)
                {
                    _OpenToolStripMenuItem.Click -= OpenToolStripMenuItem_Click;
                }

                _OpenToolStripMenuItem = value;
                if (_OpenToolStripMenuItem != null)
                {
                    _OpenToolStripMenuItem.Click += OpenToolStripMenuItem_Click;
                }
            }
        }

        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Timer _Timer1;

        internal System.Windows.Forms.Timer Timer1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Timer1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (_Timer1 != null)
                {
                    _Timer1.Tick -= Timer1_Tick;
                }

                _Timer1 = value;
                if (_Timer1 != null)
                {
                    _Timer1.Tick += Timer1_Tick;
                }
            }
        }

        internal System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _AboutToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _AboutToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (_AboutToolStripMenuItem != null)
                {
                    _AboutToolStripMenuItem.Click -= AboutToolStripMenuItem_Click;
                }

                _AboutToolStripMenuItem = value;
                if (_AboutToolStripMenuItem != null)
                {
                    _AboutToolStripMenuItem.Click += AboutToolStripMenuItem_Click;
                }
            }
        }

        internal System.Windows.Forms.ContextMenuStrip ContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem _ClearToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem ClearToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ClearToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (_ClearToolStripMenuItem != null)
                {
                    _ClearToolStripMenuItem.Click -= ClearToolStripMenuItem_Click;
                }

                _ClearToolStripMenuItem = value;
                if (_ClearToolStripMenuItem != null)
                {
                    _ClearToolStripMenuItem.Click += ClearToolStripMenuItem_Click;
                }
            }
        }

        internal System.Windows.Forms.ContextMenuStrip ContextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem _ClearToolStripMenuItem1;

        internal System.Windows.Forms.ToolStripMenuItem ClearToolStripMenuItem1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ClearToolStripMenuItem1;
            }

            [MethodImpl(MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (_ClearToolStripMenuItem1 != null)
                {
                    _ClearToolStripMenuItem1.Click -= ClearToolStripMenuItem1_Click;
                }

                _ClearToolStripMenuItem1 = value;
                if (_ClearToolStripMenuItem1 != null)
                {
                    _ClearToolStripMenuItem1.Click += ClearToolStripMenuItem1_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _AlwaysOnTopToolStripMenuItem;

        internal System.Windows.Forms.ToolStripMenuItem AlwaysOnTopToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _AlwaysOnTopToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode()]
            set
            {
                if (_AlwaysOnTopToolStripMenuItem != null)
                {
                    _AlwaysOnTopToolStripMenuItem.Click -= AlwaysOnTopToolStripMenuItem_Click;
                }

                _AlwaysOnTopToolStripMenuItem = value;
                if (_AlwaysOnTopToolStripMenuItem != null)
                {
                    _AlwaysOnTopToolStripMenuItem.Click += AlwaysOnTopToolStripMenuItem_Click;
                }
            }
        }

        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
    }
}
