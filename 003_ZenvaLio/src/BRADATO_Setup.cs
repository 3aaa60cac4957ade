/*
 * Provides a settings window for a braille embosser. It fills the printer, paper-size,
 * braille-mode and character-set lists, restores the last used values from Defaults.txt in a
 * PhoenixSetUp folder under local application data, and on the setup button builds one escape-code
 * string from the controls and sends it to the selected printer. Paper sizes are kept as "width X
 * height" lines in PaperSizes.txt in the same folder. Once loading is done, each change of paper,
 * mode or top offset recomputes the maximum lines per page and the right margin. The Loaded flag
 * keeps those recomputations off until the stored defaults are in place, and closing the form
 * writes the current values back.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using DalleRix;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Windows;

using System.IO;
namespace ZenvaLio
{
    public partial class BRADATO_Setup : Form
    {
        /// <summary>
        /// The call order matters. The lists must be filled before LoadDefaults restores their
        /// saved indices. LoadPaperSizeLibrary also creates the folder that SaveDefaults writes
        /// into on a first run. Selecting the first embosser model afterwards sets interpointSelect
        /// to 66 and hides the side panel.
        /// </summary>
        public BRADATO_Setup()
        {
            InitializeComponent();
            InitializeLanguage();
            loadPrinters();
            LoadModes();
            LoadCharacterSets();
            LoadPaperSizeLibrary();
            LoadDefaults();
            embosserSelection.SelectedIndex = 0;
            Printer_Select.Focus();
            string current = CultureInfo.CurrentUICulture.ToString();
            // Only these three culture names get a fixed check box text here. Any other culture
            // keeps the text that InitializeLanguage or the designer set.
            if (current == "ja-JP")
            {
                checkBox3.Text = "6点点字";
            }
            if (current == "en-US")
            {
                checkBox3.Text = "Six Dot Braille";
            }
            if (current == "es-CR")
            {
                checkBox3.Text = "Braille de Seis Puntos";
            }
            // The text follows the six-dot setting that LoadDefaults restored.
            checkBox3_CheckedChanged(checkBox3, EventArgs.Empty);
        }

        /// <summary>
        /// Stays false until LoadDefaults has set every control, so the paper and right-margin
        /// handlers return at once while values are being restored. Without it, the restored right
        /// margin and lines per page would be replaced by recomputed ones.
        /// </summary>
        bool Loaded = false;

        private void Printer_Select_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// A new top offset changes how many lines fit on the page, so the paper handler recomputes
        /// the line count and the right margin.
        /// </summary>
        private void Top_Offest_ValueChanged(object sender, EventArgs e)
        {
            Paper_Size_SelectedIndexChanged(sender, e);
        }

        private void Left_Margin_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only lowers the right margin when it exceeds the widest value allowed for the current
        /// mode and paper width. It never raises it.
        /// </summary>
        private void Right_Margin_ValueChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            decimal MaxRm = 0;

            decimal PageWidth = 0;
            string[] DualPaper;
            string PaperSize = this.Paper_Size.SelectedItem.ToString();
            // Paper entries have the form "width X height", with spaces around the X and a point
            // before any decimals, whatever the culture. Index 0 is the width in inches.
            DualPaper = PaperSize.Split(new string[]{" X "}, StringSplitOptions.RemoveEmptyEntries);
            PageWidth = Convert.ToDecimal(DualPaper[0], CultureInfo.InvariantCulture);
            if (PageWidth > 10.8m)
                PageWidth = 10.8m;

            // The mode indices follow the order in LoadModes. At the 10.8 inch width cap a mode
            // allows 45, 36 or 54 cells, and it loses 5, 4 or 6 cells for every 1.2 inches
            // narrower.
            switch (this.comboBox2.SelectedIndex)
            {
                case 0:
                    // For an 8.5 inch width: 45 - (2.3 / 1.2 * 5) = 45 - 9.58 = 35.41, which
                    // truncates to 35.
                    MaxRm = (int)(45 - (10.8m - PageWidth) / 1.2m * 5);
                    break;

                case 1:
                    MaxRm = (int)(36 - (10.8m - PageWidth) / 1.2m * 4);
                    break;
                case 2:
                    MaxRm = (int)(36 - (10.8m - PageWidth) / 1.2m * 4);
                    break;
                case 3:
                    MaxRm = (int)(45 - (10.8m - PageWidth) / 1.2m * 5);
                    break;
                case 4:
                    MaxRm = (int)(54 - (10.8m - PageWidth) / 1.2m * 6);
                    break;
                case 5:
                    MaxRm = (int)(54 - (10.8m - PageWidth) / 1.2m * 6);
                    break;
                case 6:
                    MaxRm = (int)(45 - (10.8m - PageWidth) / 1.2m * 5);
                    break;
                default :
                    MaxRm = 45;
                    break;
            }

            // Setting Value raises this handler again, but then the value equals MaxRm and nothing
            // more changes.
            if (this.Right_Margin.Value > MaxRm)
            {
                this.Right_Margin.Value = MaxRm;
            }


        }

        /// <summary>
        /// A new braille mode changes both the cell count and the line pitch, so the paper handler
        /// recomputes both.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Paper_Size_SelectedIndexChanged(sender, e);
        }

        private void Upper_Character_Set_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void Lower_Character_Set_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

       

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picks six- or eight-dot wording for the checked state in three cultures. In any other
        /// culture the text is left as it is.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            string current = CultureInfo.CurrentUICulture.ToString();
            if (current == "es-CR")
            {
                if (this.checkBox3.Checked)
                    this.checkBox3.Text = "Braille de Seis Puntos";
                else
                    this.checkBox3.Text = "Braille de ocho puntos";
            }
            if (current == "en-US")
            {
                if (this.checkBox3.Checked)
                    this.checkBox3.Text = "Six Dot Braille";
                else
                    this.checkBox3.Text = "Eight Dot Braille";
            }
            if (current == "ja-JP")
            {
                if (checkBox3.Checked)
                    checkBox3.Text = "6点点字";
                else
                    checkBox3.Text = "8点点字";
            }

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// When true, the setup button only shows a message and sends nothing.
        /// </summary>
        bool DEMO = false;
        /// <summary>
        /// Builds the setup as escape sequences, each an escape character, a command letter and a
        /// value. Most values are encoded as 0x40 plus a number. It sends the string to the chosen
        /// printer and then closes the form.
        /// </summary>
        private void PhoenixSetUpButton_Click(object sender, EventArgs e)
        {
            if (DEMO)
            {
                MessageBox.Show("Configurations may not be sent in the Demo Version.");
                return;
            }
            string InitString = string.Empty;
            char esc = (char)(0x1B);
            char BASE_CELL = ((char)0x40);

            // A checked six-dot box gives 65 - 1 = 64 ('@'), and an unchecked box gives 65 ('A').
            InitString = esc + "K" + (char)(65 - Convert.ToInt32(checkBox3.Checked));
            InitString += esc + "i";
            // The value is 64, 65 or 66, as set by the model list and the side radio buttons.
            InitString += (char)interpointSelect;
            // The mode index is sent as decimal text. Only index 6 is shifted by 2, so it goes out
            // as "8", while index 3 goes out as "3".
            InitString += esc + "Ftt" + ((this.comboBox2.SelectedIndex)+2*Convert.ToInt32(this.comboBox2.SelectedIndex==6)).ToString();
            



            // The offset is sent in tenths of an inch. An offset of 0.5 becomes 5, which is sent
            // as 0x45. The control allows one decimal place, so the cast drops nothing.
            InitString += esc + "t" + (char)(BASE_CELL + (int)(this.Top_Offest.Value * 10));
            // A left margin of 1 is sent as 0x41. A right margin of 45 is sent as 0x40 + 45 =
            // 0x6D.
            InitString += esc + "L" + (char)(BASE_CELL + this.Left_Margin.Value);
            InitString += esc + "R" + (char)(BASE_CELL + this.Right_Margin.Value);
            // The upper and lower set indices share one command with no escape between them. Upper
            // index 0 and lower index 2 give "@B".
            InitString += esc + "A" + (char)(BASE_CELL + (this.Upper_Character_Set.SelectedIndex));
            InitString += ((char)(BASE_CELL + (this.Lower_Character_Set.SelectedIndex)));
            // Dot intensity is sent as its decimal text with a point, for example "2.4", and is
            // followed by two line feeds.
            InitString += esc + "F1" + Dot_Intensity.Value.ToString(CultureInfo.InvariantCulture) + "\n\n";
            string[] DualPaper;
            string PaperSize = this.Paper_Size.SelectedItem.ToString();
            DualPaper = PaperSize.Split(new string[] { " X " }, StringSplitOptions.RemoveEmptyEntries);


            // The page height is the part after " X ", rounded to whole inches. For "8.5 X 11" it
            // is 11, which is sent as character 0x40 + 11.
            InitString += esc + "T" + (char)(BASE_CELL + (Convert.ToInt32(Convert.ToDecimal(DualPaper[1], CultureInfo.InvariantCulture))));

            // Lines per page come from the read-only box that the paper handler fills. When it is
            // empty, the Q command is left out.
            if(LPP.Text!=string.Empty)
                InitString += esc + "Q" + (char)(BASE_CELL + (Convert.ToInt32(LPP.Text)));

            // Character 0x1A is always the last one in the string.
            InitString += ((char)0x1a);

          

            // The dialog is never displayed. Its PrinterSettings only carries the selected printer
            // name to the send call.
            PrintDialog pd = new PrintDialog();
            if (InitString != string.Empty)
            {
                pd.PrinterSettings.PrinterName = Printer_Select.SelectedItem.ToString();
                PrintHandler.SendStringToPrinter(pd.PrinterSettings.PrinterName, InitString, "Phoenix Embosser File");
            }
            else
            {
                MessageBox.Show("Code not ready for sending the set up.");
            }

            MessageBox.Show("Configurations sent to Embosser.\n\rClick Ok to close program.");
            // Closing raises FormClosing, which saves the current values as the next defaults.
            Close();
        }
        /// <summary>
        /// Sets the printer list to the currently available printers.
        /// </summary>
        protected void loadPrinters()
        {
            // Printers are listed in the order the system reports them. The first is selected
            // here, and LoadDefaults may switch to the saved one.
            foreach (string sPrinters in PrinterSettings.InstalledPrinters)
            {
                Printer_Select.Items.Add(sPrinters);
            }
            this.Printer_Select.SelectedIndex = 0;
        } // end of load printers

        /// <summary>
        /// Define the presentation mode options
        /// </summary>
        protected void LoadModes()
        {
            // The position in this list is the index that both margin handlers switch on and that
            // the setup string sends. An index past 6 would fall to their default branches.
            foreach (string Mode in new string[] { "Library of Congress", "California Sign", "Jumbo", 
            "Relaxed Line Spacing", "Petite", "Petite Relaxed" ,
                                                 "Marburg"
            })
            {
                this.comboBox2.Items.Add(Mode);
            }
            comboBox2.SelectedIndex = 0;
        }

        protected void LoadCharacterSets()
        {
            // The position in each array is the value sent after the A command. Saved defaults
            // store these indices, so reordering the arrays changes what a saved index means.
            string[] LowerCharacterSet = { "USA", "Spanish", "German", "Swiss", "Danish", "Austrian", "French", "Italian" };
            string[] UpperCharacterSet = { "IBM 437", "IBM 850","IBM Spanish", "French extd", "Italian extd", "Portuguese extd" };


            foreach (string Lower in LowerCharacterSet)
            {
                Lower_Character_Set.Items.Add(Lower);
            }
            Lower_Character_Set.SelectedIndex = 0;

            foreach (string Upper in UpperCharacterSet)
            {
                Upper_Character_Set.Items.Add(Upper);
            }
            Upper_Character_Set.SelectedIndex = 0;

        }
        protected void LoadPaperSizeLibrary()
        {
            string SetUpLocation;
            string PaperSizeName;
            SetUpLocation = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            SetUpLocation = SetUpLocation + "\\PhoenixSetUp";
            if (!Directory.Exists(SetUpLocation))
                 Directory.CreateDirectory(SetUpLocation);

            PaperSizeName = SetUpLocation + "\\PaperSizes.txt";
            // The first run seeds the file with two sizes, so the list is never empty and index 0
            // exists.
            if (!File.Exists(PaperSizeName))
                File.WriteAllText(PaperSizeName, "11.5 X 11" + System.Environment.NewLine + "8.5 X 11"+ System.Environment.NewLine);

            string CurrentSizes = File.ReadAllText(PaperSizeName);
            string[] sizeList;

            // The file is written and split with Environment.NewLine. Blank lines are dropped, so
            // the file's trailing newline adds no empty entry.
            sizeList = CurrentSizes.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            foreach(string item in sizeList)
            Paper_Size.Items.Add(item);

            Paper_Size.SelectedIndex = 0;
        }
        /// <summary>
        /// Opens the size dialog. On OK it appends "width X height", with the width and height
        /// written using a point, then rewrites the whole file from the list. A size that is
        /// already listed is added again.
        /// </summary>
        private void CustomPaperAdd_Click(object sender, EventArgs e)
        {
             
            string NewSize = string.Empty;
            Form2 CustomWindow = new Form2();
            string current = CultureInfo.CurrentUICulture.ToString();
            if (current == "es-CR")
            {
                CustomWindow.Text = "Agregar Tamaño Personalizado";
            }
            if (current == "en-US")
            {
                CustomWindow.Text = "Add Custom Paper Size";
            }
            CustomWindow.ShowDialog();
            if (CustomWindow.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                NewSize = CustomWindow.CustomWidth.Value.ToString(CultureInfo.InvariantCulture) + " X " + CustomWindow.CustomHeight.Value.ToString(CultureInfo.InvariantCulture);
                this.Paper_Size.Items.Add(NewSize);
                string CurrentSizes;
                CurrentSizes = string.Empty;
                for (int i = 0; i < this.Paper_Size.Items.Count; i++)
                    CurrentSizes += Paper_Size.Items[i].ToString() + Environment.NewLine;

                string SetUpLocation;
                SetUpLocation = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                File.WriteAllText(SetUpLocation + "\\PhoenixSetUp\\PaperSizes.txt", CurrentSizes);

                // Selecting the new last item raises the paper handler, which fits the line count
                // and right margin to the new size.
                this.Paper_Size.SelectedIndex = Paper_Size.Items.Count - 1;
            }

            CustomWindow.Close();
        }
        private void LoadDefaults()
        {
            string DefaultLocation = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\PhoenixSetUp";
            // On a first run the current control values become the defaults: the first printer and
            // paper size, the designer values and a line count of 27.
            if (!File.Exists(DefaultLocation + "\\Defaults.txt"))
                SaveDefaults();

            // Lines in order: printer name, paper index, top offset, left margin, right margin,
            // lines per page, mode index, dot intensity, upper set index, lower set index, six-dot
            // flag.
            string DefaultValues = File.ReadAllText(DefaultLocation + "\\Defaults.txt");
            string[] DefaultString;
            DefaultString = DefaultValues.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);


        

                // Selects each printer in turn until the name matches. If none matches, the last
                // printer stays selected.
                for (int i = 0; i < this.Printer_Select.Items.Count; i++)
                {
                    this.Printer_Select.SelectedIndex = i;

                    if (DefaultString[0] == this.Printer_Select.SelectedItem.ToString())
                        break;

                }

                // Loaded is still false, so these assignments do not recompute anything, and the
                // stored right margin and line count survive. SaveDefaults writes the numbers with
                // the current culture, and they are read back the same way.
                Paper_Size.SelectedIndex = Convert.ToInt32(DefaultString[1]);
                Top_Offest.Value = Convert.ToDecimal(DefaultString[2]);
                Left_Margin.Value = Convert.ToInt32(DefaultString[3]);
                Right_Margin.Value = Convert.ToInt32(DefaultString[4]);
                LPP.Text = DefaultString[5];
                comboBox2.SelectedIndex = Convert.ToInt32(DefaultString[6]);
                Dot_Intensity.Value = Convert.ToDecimal(DefaultString[7]);
                Upper_Character_Set.SelectedIndex = Convert.ToInt32(DefaultString[8]);
                Lower_Character_Set.SelectedIndex = Convert.ToInt32(DefaultString[9]);
                checkBox3.Checked = DefaultString[10] == "True";
                

                // From here on, changes to paper, mode, offset and right margin run their
                // handlers.
                Loaded = true;
        }
        /// <summary>
        /// Runs on every close, including the close after sending, so the last values shown are
        /// always the ones stored.
        /// </summary>
        private void Phoenix_Setup_FormClosing(object sender, FormClosingEventArgs e)
        {
            string DefaultLocation = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\PhoenixSetUp";
            if(!File.Exists(DefaultLocation+"\\Defaults.txt"))
                File.CreateText(DefaultLocation + "\\Defaults.txt");
            SaveDefaults();
        }

       

        
       
        /// <summary>
        /// The line order must match the indices LoadDefaults reads. Each line ends with a newline,
        /// so a file written here always splits into at least eleven entries.
        /// </summary>
        private void SaveDefaults()
        {
            string DefaultLocation = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\PhoenixSetUp";
            string CurrentDefaults;
            CurrentDefaults = string.Empty;
            
                CurrentDefaults += this.Printer_Select.SelectedItem.ToString() + Environment.NewLine;
                CurrentDefaults += Paper_Size.SelectedIndex.ToString() + Environment.NewLine;
                CurrentDefaults += Top_Offest.Value.ToString() + Environment.NewLine;
                CurrentDefaults += Left_Margin.Value.ToString() + Environment.NewLine;
                CurrentDefaults += Right_Margin.Value.ToString() + Environment.NewLine;
                // An empty line count is saved, and shown, as 27, which is what mode 0 gives for
                // an 11 inch page with no offset.
                if (LPP.Text == string.Empty)
                    LPP.Text = "27";
                CurrentDefaults += LPP.Text + Environment.NewLine;
                CurrentDefaults += comboBox2.SelectedIndex.ToString() + Environment.NewLine;
                CurrentDefaults += Dot_Intensity.Value.ToString() + Environment.NewLine;
                CurrentDefaults += Upper_Character_Set.SelectedIndex.ToString() + Environment.NewLine;
                CurrentDefaults += Lower_Character_Set.SelectedIndex.ToString() + Environment.NewLine;
                CurrentDefaults += checkBox3.Checked.ToString()+ Environment.NewLine;

            

            File.WriteAllText(DefaultLocation+"\\Defaults.txt",CurrentDefaults);
        }

       

        /// <summary>
        /// Loaded is true here, so each assignment that changes a value runs its handler. The line
        /// count is recomputed and the right margin is capped rather than set directly. The
        /// embosser model and the side choice are not reset.
        /// </summary>
        private void Reset_Click(object sender, EventArgs e)
        {
                Printer_Select.SelectedIndex = 0;	
                Paper_Size.SelectedIndex = 0;
                Top_Offest.Value= 0;
		        Left_Margin.Value = 1;
                Right_Margin.Value = 45;
                comboBox2.SelectedIndex = 0;
                Dot_Intensity.Value = 2.4m;
                Upper_Character_Set.SelectedIndex = 0;
                Lower_Character_Set.SelectedIndex = 0;
                checkBox3.Checked = true;
                

        }

      

        /// <summary>
        /// Recomputes the maximum right margin and the lines per page from the selected "width X
        /// height" entry, the mode and the top offset.
        /// </summary>
        private void Paper_Size_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Loaded) return;
            decimal MaxRm = 0;

            decimal PageWidth=0;
            decimal PageHeight=0;
            string[] DualPaper;
            string PaperSize = this.Paper_Size.SelectedItem.ToString();
            DualPaper = PaperSize.Split(new string[]{" X "}, StringSplitOptions.RemoveEmptyEntries);
            PageWidth = Convert.ToDecimal(DualPaper[0], CultureInfo.InvariantCulture);
            if (PageWidth > 10.8m)
                PageWidth = 10.8m;
            PageHeight = Convert.ToDecimal(DualPaper[1], CultureInfo.InvariantCulture);
            // The top offset is kept to at most half the page height, for example 5.5 for an 11
            // inch page. Setting it re-enters this method through Top_Offest_ValueChanged, which
            // then runs the whole computation before this call continues.
            if(Top_Offest.Value>PageHeight/2)
                Top_Offest.Value=PageHeight/2*10/10;
         
            
            // Line pitch per mode: 0.4 inch for modes 0, 1, 4 and 6, 0.44 for mode 2, 0.6 for mode
            // 3 and 0.5 for mode 5. With an 11 inch page and no offset this gives 27, 27, 25, 18,
            // 27, 22 and 27 lines.
            switch (this.comboBox2.SelectedIndex)
            {
                case 0:
                    MaxRm = (int)(45 - (10.8m - PageWidth) / 1.2m * 5);
                    LPP.Text = ((int)((PageHeight - this.Top_Offest.Value) / .4m)).ToString();
                    break;

                case 1:
                    MaxRm = (int)(36 - (10.8m - PageWidth) / 1.2m * 4);
                    LPP.Text = ((int)((PageHeight - this.Top_Offest.Value) / .4m)).ToString();
                    break;
                case 2:
                    MaxRm = (int)(36 - (10.8m - PageWidth) / 1.2m * 4);
                    LPP.Text = ((int)((PageHeight - this.Top_Offest.Value) / .44m)).ToString();
                    break;
                case 3:
                    MaxRm = (int)(45 - (10.8m - PageWidth) / 1.2m * 5);
                    LPP.Text = ((int)((PageHeight - this.Top_Offest.Value) / .6m)).ToString();
                    break;
                case 4:
                    MaxRm = (int)(54 - (10.8m - PageWidth) / 1.2m * 6);
                    LPP.Text = ((int)((PageHeight - this.Top_Offest.Value) / .4m)).ToString();
                    break;
                case 5:
                    MaxRm = (int)(54 - (10.8m - PageWidth) / 1.2m * 6);
                    LPP.Text = ((int)((PageHeight - this.Top_Offest.Value) / .5m)).ToString();
                    break;
                case 6:
                    MaxRm = (int)(45 - (10.8m - PageWidth) / 1.2m * 5);
                    LPP.Text = ((int)((PageHeight - this.Top_Offest.Value) / .4m)).ToString();
                    break;
                default :
                    MaxRm = 45;
                    LPP.Text="27";
                    break;
            }    
            
             // Unlike the right-margin handler, this always sets the margin to the maximum, so it
             // can raise it as well as lower it. Any margin the user typed is replaced.
             this.Right_Margin.Value = MaxRm;
            
        }
        /// <summary>
        /// Loads label and button texts and the form icon from the resources. If loclabel1 is
        /// missing, it stops early and the designer texts stay. The constructor then overrides the
        /// check box text for three cultures.
        /// </summary>
        private void InitializeLanguage()
        {
            // Get current locals from Properties Resources file
            ResourceManager rm = new ResourceManager("ZenvaLio.Properties.Resources", Assembly.GetExecutingAssembly());

            if ((rm.GetString("loclabel1") == null))
                return;

            this.label1.Text = rm.GetString("loclabel1");
            this.label2.Text = rm.GetString("loclabel2");
            this.label3.Text = rm.GetString("loclabel3");
            this.label4.Text = rm.GetString("loclabel4");
            this.label5.Text = rm.GetString("loclabel5");
            this.label6.Text = rm.GetString("loclabel6");
            this.label7.Text = rm.GetString("loclabel7");
            this.label8.Text = rm.GetString("loclabel8");
            this.label9.Text = rm.GetString("loclabel9");
            this.label10.Text = rm.GetString("loclabel10");
            this.label11.Text = rm.GetString("loclabel11");
            this.checkBox3.Text = rm.GetString("loccheckBox3");
            this.checkBox4.Text = rm.GetString("loccheckbox4");
            this.CustomPaperAdd.Text = rm.GetString("locCustomPaperAdd");
            this.Paper_Size.Text = rm.GetString("locPaper_Size");
            this.PhoenixSetUpButton.Text = rm.GetString("locPhoenixSetUpButton");
            this.Reset.Text = rm.GetString("locReset");
            this.Text = rm.GetString("locform1name");
            this.Icon = (System.Drawing.Icon)rm.GetObject("etclogo");
        }

       

        /// <summary>
        /// The byte sent after the i command: 64 for interpoint, 65 for the top side only, 66 for
        /// the bottom side only.
        /// </summary>
        private byte interpointSelect =64;
        /// <summary>
        /// The first listed model hides the side panel and fixes the code at 66. The third model
        /// hides it and fixes 65. The second model shows the panel and starts from interpoint.
        /// </summary>
        private void embosserSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((string)embosserSelection.SelectedItem == "Phoenix (gold)")
            {
                panel1.Visible = false;
                interpointSelect = 66;
            }
            if ((string)embosserSelection.SelectedItem == "Phoenix")
            {
                panel1.Visible = false;
                interpointSelect = 66;
            }
            if ((string)embosserSelection.SelectedItem == "Trident")
            {
                panel1.Visible = true;
                // Checking interpoint raises its CheckedChanged handler only when it was not
                // checked yet, so the code is reset to 64 here as well.
                interpoint.Checked = true;
                interpointSelect = 64;
            }
            if ((string)embosserSelection.SelectedItem == "Cyclone")
            {
                panel1.Visible = false;
                interpointSelect = 65;
            }
        }

        /// <summary>
        /// A radio button raises CheckedChanged both when it is checked and when it is cleared. The
        /// Checked test lets only the newly chosen side set the code.
        /// </summary>
        private void interpoint_CheckedChanged(object sender, EventArgs e)
        {
            if (interpoint.Checked)
                interpointSelect = 64;
            
        }

        private void plane1_CheckedChanged(object sender, EventArgs e)
        {
            if (plane1.Checked)
                interpointSelect = 65;
        }

        private void plane2_CheckedChanged(object sender, EventArgs e)
        {
            if (plane2.Checked)
                interpointSelect = 66;
        }

        
    }
}
