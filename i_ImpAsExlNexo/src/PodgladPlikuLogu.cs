/*
 * A read-only form that takes a file path, reads that text file line by line and shows its whole
 * contents in a multiline box filling the window.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace i_ImpAsExlNexo
{
    public class PodgladPlikuLogu : RadForm
    {
        private RadTextBoxControl radTBLog;
        private IContainer components = null;

        public PodgladPlikuLogu(string sPlik)
        {
            InitializeComponent();

            // Any failure to open or read the file is swallowed, so the form still opens with an
            // empty box.
            try
            {
                StringBuilder sb = new StringBuilder();
                using (StreamReader sr = File.OpenText(sPlik))
                {
                    radTBLog.Text = "";
                    string s = "";
                    while ((s = sr.ReadLine()) != null)
                    {
                        // AppendLine rewrites each line ending as Environment.NewLine and adds one
                        // after the last line too.
                        sb.AppendLine(s);
                    }
                }

                radTBLog.Text = sb.ToString();
            }
            catch
            {

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PodgladPlikuLogu));
            this.radTBLog = new RadTextBoxControl();
            ((ISupportInitialize)(this.radTBLog)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radTBLog
            // 
            this.radTBLog.Dock = DockStyle.Fill;
            this.radTBLog.IsReadOnly = true;
            this.radTBLog.Location = new Point(0, 0);
            this.radTBLog.Multiline = true;
            this.radTBLog.Name = "radTBLog";
            this.radTBLog.Size = new Size(524, 279);
            this.radTBLog.TabIndex = 0;
            // 
            // PodgladPlikuLogu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(524, 279);
            this.Controls.Add(this.radTBLog);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PodgladPlikuLogu";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Podglad pliku logu";
            this.ThemeName = "ControlDefault";
            ((ISupportInitialize)(this.radTBLog)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
