/*
 * A dialog that captures an address as raw text in the public NewIPAddress field. Submit or Enter
 * copies the text box and closes with OK; Escape closes with Cancel. No parsing or validation
 * happens here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DordaVan
{
    public class EnterIP : Form
    {
        public string NewIPAddress;
        private IContainer components;
        private TextBox IPAddress;
        private Button Submit;

        public EnterIP()
        {
            InitializeComponent();
        }
        protected void Submit_Click(Object sender, EventArgs e)
        {
            NewIPAddress = IPAddress.Text;
        }
        private void IPAddress_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) // Pressing enter will submit the ip address
            {
                // Enter does not raise the button's Click, so the copy is made by hand before
                // setting DialogResult; otherwise NewIPAddress would still be null after an OK.
                this.Submit_Click(this, new EventArgs());
                this.DialogResult = DialogResult.OK;
                return;
            }
            if (e.KeyCode == Keys.Escape) // Pressing escape will close the IP address panel
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EnterIP));
            this.IPAddress = new TextBox();
            this.Submit = new Button();
            this.SuspendLayout();
            // 
            // IPAddress
            // 
            this.IPAddress.Location = new Point(3, 13);
            this.IPAddress.Name = "IPAddress";
            this.IPAddress.Size = new Size(152, 20);
            this.IPAddress.TabIndex = 0;
            this.IPAddress.KeyUp += new KeyEventHandler(this.IPAddress_KeyUp);
            // 
            // Submit
            // 
            this.Submit.DialogResult = DialogResult.OK;
            this.Submit.Location = new Point(162, 13);
            this.Submit.Name = "Submit";
            this.Submit.Size = new Size(75, 23);
            this.Submit.TabIndex = 1;
            this.Submit.Text = "Submit";
            this.Submit.UseVisualStyleBackColor = true;
            this.Submit.Click += new EventHandler(this.Submit_Click);
            // 
            // EnterIP
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 49);
            this.Controls.Add(this.Submit);
            this.Controls.Add(this.IPAddress);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "EnterIP";
            this.Text = "EnterIP";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
