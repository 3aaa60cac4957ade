/*
 * A small dialog that collects a host name. Enter or the Submit button closes it with OK, and
 * Escape closes it with Cancel. The caller then reads HostName, which comes back padded with
 * spaces to at least 16 characters.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DordaVan
{
    public class EnterHostName : Form
    {
        private IContainer components;
        private TextBox HostNameField;
        private Button Submit;

        public EnterHostName()
        {
            InitializeComponent();
        }

        public string HostName
        {
            // The padding is written back into the text box, so the field keeps the spaces. A
            // 5-character entry "print" returns "print" plus 11 spaces; 16 or more characters come
            // back unchanged, never truncated.
            get // Pad the hostname if it is less than 16 characters
            {
                while (HostNameField.Text.Length < 16)
                {
                    HostNameField.Text += " ";
                }

                return HostNameField.Text;
            }
        }

        private void HostNameField_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) // Pressing enter will submit the hostname
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            if (e.KeyCode == Keys.Escape) // Pressing escape will close the panel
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
            this.HostNameField = new TextBox();
            this.Submit = new Button();
            this.SuspendLayout();
            // 
            // HostNameField
            // 
            this.HostNameField.Location = new Point(13, 17);
            this.HostNameField.Name = "HostNameField";
            this.HostNameField.Size = new Size(162, 20);
            this.HostNameField.TabIndex = 0;
            this.HostNameField.KeyUp += new KeyEventHandler(this.HostNameField_KeyUp);
            // 
            // Submit
            // 
            this.Submit.DialogResult = DialogResult.OK;
            this.Submit.Location = new Point(182, 17);
            this.Submit.Name = "Submit";
            this.Submit.Size = new Size(75, 23);
            this.Submit.TabIndex = 1;
            this.Submit.Text = "Submit";
            this.Submit.UseVisualStyleBackColor = true;
            // 
            // EnterHostName
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 49);
            this.Controls.Add(this.Submit);
            this.Controls.Add(this.HostNameField);
            this.Name = "EnterHostName";
            this.Text = "Enter Host Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
