/*
 * Lays out two spin boxes limited to 1 to 20 in steps of 0.1, showing one decimal and starting at
 * 8.5 by 11. AcceptButton and CancelButton let Enter and Escape act as OK and Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenvaLio
{
    /// <summary>
    /// Modal dialog for a custom paper size. OK closes it with DialogResult.OK and Cancel with
    /// DialogResult.Cancel; the caller reads CustomWidth and CustomHeight in inches.
    /// </summary>
    public class Form2 : Form
    {
        public NumericUpDown CustomWidth;
        public NumericUpDown CustomHeight;
        private Label labelWidth;
        private Label labelHeight;
        private Button OK;
        private Button Cancel;

        public Form2()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.CustomWidth = new NumericUpDown();
            this.CustomHeight = new NumericUpDown();
            this.labelWidth = new Label();
            this.labelHeight = new Label();
            this.OK = new Button();
            this.Cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.CustomWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new Point(12, 15);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Text = "Width";
            // 
            // CustomWidth
            // 
            this.CustomWidth.AccessibleName = "Width";
            this.CustomWidth.DecimalPlaces = 1;
            this.CustomWidth.Increment = 0.1m;
            this.CustomWidth.Location = new Point(60, 13);
            this.CustomWidth.Minimum = 1m;
            this.CustomWidth.Maximum = 20m;
            this.CustomWidth.Name = "CustomWidth";
            this.CustomWidth.Size = new Size(54, 20);
            this.CustomWidth.TabIndex = 0;
            this.CustomWidth.Value = 8.5m;
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new Point(12, 41);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Text = "Height";
            // 
            // CustomHeight
            // 
            this.CustomHeight.AccessibleName = "Height";
            this.CustomHeight.DecimalPlaces = 1;
            this.CustomHeight.Increment = 0.1m;
            this.CustomHeight.Location = new Point(60, 39);
            this.CustomHeight.Minimum = 1m;
            this.CustomHeight.Maximum = 20m;
            this.CustomHeight.Name = "CustomHeight";
            this.CustomHeight.Size = new Size(54, 20);
            this.CustomHeight.TabIndex = 1;
            this.CustomHeight.Value = 11m;
            // 
            // OK
            // 
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Location = new Point(130, 11);
            this.OK.Name = "OK";
            this.OK.Size = new Size(75, 23);
            this.OK.TabIndex = 2;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(130, 37);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(75, 23);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // Form2
            // 
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(217, 72);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.CustomHeight);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.CustomWidth);
            this.Controls.Add(this.labelWidth);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add Custom Paper Size";
            ((System.ComponentModel.ISupportInitialize)(this.CustomWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
