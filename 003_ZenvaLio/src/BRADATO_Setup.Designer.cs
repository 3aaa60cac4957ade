namespace ZenvaLio
{
    partial class BRADATO_Setup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Printer_Select = new System.Windows.Forms.ComboBox();
            this.Top_Offest = new System.Windows.Forms.NumericUpDown();
            this.Left_Margin = new System.Windows.Forms.NumericUpDown();
            this.Right_Margin = new System.Windows.Forms.NumericUpDown();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.Upper_Character_Set = new System.Windows.Forms.ComboBox();
            this.Lower_Character_Set = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.PhoenixSetUpButton = new System.Windows.Forms.Button();
            this.Dot_Intensity = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Paper_Size = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CustomPaperAdd = new System.Windows.Forms.Button();
            this.Reset = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.LPP = new System.Windows.Forms.TextBox();
            this.embosserSelection = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.plane2 = new System.Windows.Forms.RadioButton();
            this.plane1 = new System.Windows.Forms.RadioButton();
            this.interpoint = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.Top_Offest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Left_Margin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Right_Margin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dot_Intensity)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Printer_Select
            // 
            this.Printer_Select.AccessibleName = "Embosser_Select";
            this.Printer_Select.FormattingEnabled = true;
            this.Printer_Select.Location = new System.Drawing.Point(49, 23);
            this.Printer_Select.Name = "Printer_Select";
            this.Printer_Select.Size = new System.Drawing.Size(243, 21);
            this.Printer_Select.TabIndex = 0;
            this.Printer_Select.SelectedIndexChanged += new System.EventHandler(this.Printer_Select_SelectedIndexChanged);
            // 
            // Top_Offest
            // 
            this.Top_Offest.AccessibleName = "Top Of Form Offset";
            this.Top_Offest.DecimalPlaces = 1;
            this.Top_Offest.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.Top_Offest.Location = new System.Drawing.Point(197, 105);
            this.Top_Offest.Maximum = new decimal(new int[] {
            56,
            0,
            0,
            65536});
            this.Top_Offest.Name = "Top_Offest";
            this.Top_Offest.Size = new System.Drawing.Size(54, 20);
            this.Top_Offest.TabIndex = 3;
            this.Top_Offest.ValueChanged += new System.EventHandler(this.Top_Offest_ValueChanged);
            // 
            // Left_Margin
            // 
            this.Left_Margin.AccessibleName = "Left Margin";
            this.Left_Margin.Location = new System.Drawing.Point(48, 105);
            this.Left_Margin.Maximum = new decimal(new int[] {
            44,
            0,
            0,
            0});
            this.Left_Margin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Left_Margin.Name = "Left_Margin";
            this.Left_Margin.Size = new System.Drawing.Size(54, 20);
            this.Left_Margin.TabIndex = 4;
            this.Left_Margin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Left_Margin.ValueChanged += new System.EventHandler(this.Left_Margin_ValueChanged);
            // 
            // Right_Margin
            // 
            this.Right_Margin.AccessibleName = "Right Margin";
            this.Right_Margin.Location = new System.Drawing.Point(117, 105);
            this.Right_Margin.Maximum = new decimal(new int[] {
            54,
            0,
            0,
            0});
            this.Right_Margin.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.Right_Margin.Name = "Right_Margin";
            this.Right_Margin.Size = new System.Drawing.Size(54, 20);
            this.Right_Margin.TabIndex = 5;
            this.Right_Margin.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.Right_Margin.ValueChanged += new System.EventHandler(this.Right_Margin_ValueChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.AccessibleName = "Braille Mode";
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(48, 160);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(134, 21);
            this.comboBox2.TabIndex = 7;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // Upper_Character_Set
            // 
            this.Upper_Character_Set.AccessibleName = "Upper Character Set";
            this.Upper_Character_Set.FormattingEnabled = true;
            this.Upper_Character_Set.Location = new System.Drawing.Point(196, 160);
            this.Upper_Character_Set.Name = "Upper_Character_Set";
            this.Upper_Character_Set.Size = new System.Drawing.Size(95, 21);
            this.Upper_Character_Set.TabIndex = 9;
            this.Upper_Character_Set.SelectedIndexChanged += new System.EventHandler(this.Upper_Character_Set_SelectedIndexChanged);
            // 
            // Lower_Character_Set
            // 
            this.Lower_Character_Set.AccessibleName = "Lower Character Set";
            this.Lower_Character_Set.FormattingEnabled = true;
            this.Lower_Character_Set.Location = new System.Drawing.Point(196, 200);
            this.Lower_Character_Set.Name = "Lower_Character_Set";
            this.Lower_Character_Set.Size = new System.Drawing.Size(95, 21);
            this.Lower_Character_Set.TabIndex = 10;
            this.Lower_Character_Set.SelectedIndexChanged += new System.EventHandler(this.Lower_Character_Set_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(49, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Embosser Select";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(193, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Top Of Form Offset";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Left Margin";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(120, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Right Margin";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(48, 147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Braille Mode";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(194, 144);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Upper Character Set";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(193, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Lower Character Set";
            // 
            // checkBox3
            // 
            this.checkBox3.AccessibleName = "Six Dot Braille";
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(49, 228);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(134, 17);
            this.checkBox3.TabIndex = 11;
            this.checkBox3.Text = "Six Dot Braille (Default)";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.AccessibleName = "Interpoint";
            this.checkBox4.AutoSize = true;
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Location = new System.Drawing.Point(197, 228);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(70, 17);
            this.checkBox4.TabIndex = 12;
            this.checkBox4.Text = "Interpoint";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.Visible = false;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // PhoenixSetUpButton
            // 
            this.PhoenixSetUpButton.AccessibleName = "Embosser Set Up ";
            this.PhoenixSetUpButton.Location = new System.Drawing.Point(159, 251);
            this.PhoenixSetUpButton.Name = "PhoenixSetUpButton";
            this.PhoenixSetUpButton.Size = new System.Drawing.Size(174, 23);
            this.PhoenixSetUpButton.TabIndex = 14;
            this.PhoenixSetUpButton.Text = "Click to Set up Embosser";
            this.PhoenixSetUpButton.UseVisualStyleBackColor = true;
            this.PhoenixSetUpButton.Click += new System.EventHandler(this.PhoenixSetUpButton_Click);
            // 
            // Dot_Intensity
            // 
            this.Dot_Intensity.AccessibleName = "Dot Intensity";
            this.Dot_Intensity.DecimalPlaces = 2;
            this.Dot_Intensity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.Dot_Intensity.Location = new System.Drawing.Point(48, 200);
            this.Dot_Intensity.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            65536});
            this.Dot_Intensity.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            65536});
            this.Dot_Intensity.Name = "Dot_Intensity";
            this.Dot_Intensity.Size = new System.Drawing.Size(54, 20);
            this.Dot_Intensity.TabIndex = 8;
            this.Dot_Intensity.Value = new decimal(new int[] {
            24,
            0,
            0,
            65536});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(48, 183);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Dot Intensity";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(108, 198);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 27);
            this.label9.TabIndex = 17;
            this.label9.Text = "(Min. 1.2 Max. 2.9)";
            // 
            // Paper_Size
            // 
            this.Paper_Size.AccessibleName = "Paper Size";
            this.Paper_Size.FormattingEnabled = true;
            this.Paper_Size.Location = new System.Drawing.Point(48, 65);
            this.Paper_Size.Name = "Paper_Size";
            this.Paper_Size.Size = new System.Drawing.Size(97, 21);
            this.Paper_Size.TabIndex = 1;
            this.Paper_Size.SelectedIndexChanged += new System.EventHandler(this.Paper_Size_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(49, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "Paper Size";
            // 
            // CustomPaperAdd
            // 
            this.CustomPaperAdd.Location = new System.Drawing.Point(158, 63);
            this.CustomPaperAdd.Name = "CustomPaperAdd";
            this.CustomPaperAdd.Size = new System.Drawing.Size(175, 23);
            this.CustomPaperAdd.TabIndex = 2;
            this.CustomPaperAdd.Text = "Add Custom Paper Size";
            this.CustomPaperAdd.UseVisualStyleBackColor = true;
            this.CustomPaperAdd.Click += new System.EventHandler(this.CustomPaperAdd_Click);
            // 
            // Reset
            // 
            this.Reset.Location = new System.Drawing.Point(48, 251);
            this.Reset.Name = "Reset";
            this.Reset.Size = new System.Drawing.Size(94, 23);
            this.Reset.TabIndex = 13;
            this.Reset.Text = "Reset Defaults";
            this.Reset.UseVisualStyleBackColor = true;
            this.Reset.Click += new System.EventHandler(this.Reset_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(78, 128);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(126, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "Maximum Lines Per Page";
            // 
            // LPP
            // 
            this.LPP.AccessibleName = "Maximum Lines Per Page";
            this.LPP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LPP.Location = new System.Drawing.Point(221, 128);
            this.LPP.Name = "LPP";
            this.LPP.ReadOnly = true;
            this.LPP.Size = new System.Drawing.Size(23, 13);
            this.LPP.TabIndex = 6;
            // 
            // embosserSelection
            // 
            this.embosserSelection.FormattingEnabled = true;
            this.embosserSelection.Items.AddRange(new object[] {
            "Phoenix",
            "Trident",
            "Cyclone"});
            this.embosserSelection.Location = new System.Drawing.Point(52, 303);
            this.embosserSelection.Name = "embosserSelection";
            this.embosserSelection.Size = new System.Drawing.Size(121, 21);
            this.embosserSelection.TabIndex = 22;
            this.embosserSelection.SelectedIndexChanged += new System.EventHandler(this.embosserSelection_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(46, 281);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(143, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "Select Your Embosser Model";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plane2);
            this.panel1.Controls.Add(this.plane1);
            this.panel1.Controls.Add(this.interpoint);
            this.panel1.Location = new System.Drawing.Point(202, 281);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(114, 62);
            this.panel1.TabIndex = 24;
            // 
            // plane2
            // 
            this.plane2.AutoSize = true;
            this.plane2.Location = new System.Drawing.Point(4, 42);
            this.plane2.Name = "plane2";
            this.plane2.Size = new System.Drawing.Size(106, 17);
            this.plane2.TabIndex = 2;
            this.plane2.TabStop = true;
            this.plane2.Text = "Bottom Side Only";
            this.plane2.UseVisualStyleBackColor = true;
            this.plane2.CheckedChanged += new System.EventHandler(this.plane2_CheckedChanged);
            // 
            // plane1
            // 
            this.plane1.AutoSize = true;
            this.plane1.Location = new System.Drawing.Point(4, 22);
            this.plane1.Name = "plane1";
            this.plane1.Size = new System.Drawing.Size(92, 17);
            this.plane1.TabIndex = 1;
            this.plane1.TabStop = true;
            this.plane1.Text = "Top Side Only";
            this.plane1.UseVisualStyleBackColor = true;
            this.plane1.CheckedChanged += new System.EventHandler(this.plane1_CheckedChanged);
            // 
            // interpoint
            // 
            this.interpoint.AutoSize = true;
            this.interpoint.Location = new System.Drawing.Point(4, 4);
            this.interpoint.Name = "interpoint";
            this.interpoint.Size = new System.Drawing.Size(69, 17);
            this.interpoint.TabIndex = 0;
            this.interpoint.TabStop = true;
            this.interpoint.Text = "Interpoint";
            this.interpoint.UseVisualStyleBackColor = true;
            this.interpoint.CheckedChanged += new System.EventHandler(this.interpoint_CheckedChanged);
            // 
            // BRADATO_Setup
            // 
            this.AccessibleName = "Brightdot Embosser Setup";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 343);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.embosserSelection);
            this.Controls.Add(this.LPP);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.Reset);
            this.Controls.Add(this.CustomPaperAdd);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.Paper_Size);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.Dot_Intensity);
            this.Controls.Add(this.PhoenixSetUpButton);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Lower_Character_Set);
            this.Controls.Add(this.Upper_Character_Set);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.Right_Margin);
            this.Controls.Add(this.Left_Margin);
            this.Controls.Add(this.Top_Offest);
            this.Controls.Add(this.Printer_Select);
            this.Name = "BRADATO_Setup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BRADATO Braille Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Phoenix_Setup_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.Top_Offest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Left_Margin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Right_Margin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dot_Intensity)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox Printer_Select;
        private System.Windows.Forms.NumericUpDown Top_Offest;
        private System.Windows.Forms.NumericUpDown Left_Margin;
        private System.Windows.Forms.NumericUpDown Right_Margin;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox Upper_Character_Set;
        private System.Windows.Forms.ComboBox Lower_Character_Set;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.Button PhoenixSetUpButton;
        private System.Windows.Forms.NumericUpDown Dot_Intensity;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox Paper_Size;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button CustomPaperAdd;
        private System.Windows.Forms.Button Reset;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox LPP;
        private System.Windows.Forms.ComboBox embosserSelection;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton plane2;
        private System.Windows.Forms.RadioButton plane1;
        private System.Windows.Forms.RadioButton interpoint;
    }
}
