/*
 * A maximized window holding one WebBrowser control docked to fill it. The control is the public
 * Webbrowser field, so the caller sets what it shows.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DordaVan
{
    public class Browser : Form
    {
        private IContainer components;
        public WebBrowser Webbrowser;

        public Browser()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the designer's 589x432 client size is only the
            // restored size.
            this.WindowState = FormWindowState.Maximized;// Automatically opens full sceen
        }

        private void Webbrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Browser));
            this.Webbrowser = new WebBrowser();
            this.SuspendLayout();
            // 
            // Webbrowser
            // 
            this.Webbrowser.Dock = DockStyle.Fill;
            this.Webbrowser.Location = new Point(0, 0);
            this.Webbrowser.MinimumSize = new Size(20, 20);
            this.Webbrowser.Name = "Webbrowser";
            this.Webbrowser.Size = new Size(589, 432);
            this.Webbrowser.TabIndex = 0;
            this.Webbrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.Webbrowser_DocumentCompleted);
            // 
            // Browser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(589, 432);
            this.Controls.Add(this.Webbrowser);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Browser";
            this.Text = "Phoenix Browser";
            this.ResumeLayout(false);
        }
    }
}
