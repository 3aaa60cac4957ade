/*
 * Shows a fixed-size About dialog whose four texts are each set through their own setter. showForm
 * then blocks in ShowDialog until the OK button closes it; that button is both AcceptButton and
 * CancelButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace pop_up_help
{
    /// <summary>
    /// Small modal About window. The caller sets the title, product name, version and copyright
    /// texts, then shows it; OK or Escape closes it.
    /// </summary>
    public class AboutHelp : Form
    {
        private Label label1;
        private Label labelVersion;
        private Label labelCopyright;
        private Button okButton;

        public AboutHelp()
        {
            InitializeComponent();
        }

        public void formName(string a_name)
        {
            this.Text = a_name;
        }

        public void Label1Change(string a_text)
        {
            label1.Text = a_text;
        }

        public void versionName(string a_version)
        {
            labelVersion.Text = a_version;
        }

        public void copyright(string a_copyright)
        {
            labelCopyright.Text = a_copyright;
        }

        public void showForm()
        {
            // Returns only once the dialog has closed. Its DialogResult is not kept, so callers
            // cannot tell how the dialog was closed.
            this.ShowDialog();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.labelVersion = new Label();
            this.labelCopyright = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(260, 20);
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new Point(12, 36);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(260, 20);
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new Point(12, 60);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new Size(260, 20);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(197, 88);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // AboutHelp
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 121);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutHelp";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
