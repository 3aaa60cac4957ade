/*
 * Runs the BRADATO_Setup window against a CUPS queue named Embosser. It checks the window's lists,
 * the limits it recomputes, its saved and factory settings, and the escape sequence it delivers to
 * the queue's device file. Every control is reached by name through Ui. Send is the shared path:
 * it empties the device file, opens the window, lets a test set controls, clicks the send button,
 * dismisses the confirmation and waits for the job to land.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DalleRix;
using Xunit;
using ZenvaLio;

/// <summary>
/// BRADATO_Setup against CUPS and its stand-in queue "Embosser", whose device file is
/// $EMBOSSER_OUTPUT (scripts/run.sh sets both up). Each test starts from an empty data folder.
/// </summary>
public class SetupTests
{
    const string ESC = "\u001b";
    readonly string data;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own folder and saved
    /// settings come only from that test.
    /// </summary>
    public SetupTests()
    {
        data = Path.Combine(Path.GetTempPath(), "setup-tests-" + Guid.NewGuid());
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
    }

    static BRADATO_Setup Start()
    {
        return Ui.Call(() => { var setup = new BRADATO_Setup(); setup.Show(); return setup; });
    }

    static T Find<T>(Form a_form, string a_name) where T : Control
    {
        return Ui.Find<T>(a_form, a_name);
    }

    /// <summary>
    /// Starts the window, lets a_configure set it up on the UI thread, clicks Send and returns the
    /// bytes that reached the queue's device file.
    /// </summary>
    static string Send(Action<BRADATO_Setup> a_configure)
    {
        string output = Environment.GetEnvironmentVariable("EMBOSSER_OUTPUT");
        // Emptying the file first lets the wait below treat any content as this job's output.
        File.WriteAllText(output, "");
        BRADATO_Setup setup = Start();
        Ui.Call(() =>
        {
            Find<ComboBox>(setup, "Printer_Select").SelectedItem = "Embosser";
            a_configure(setup);
        });
        // The click is posted rather than called because it does not return until its message box
        // is closed, which CloseMessageBox does from the test thread.
        var clicked = Ui.Post(() => Find<Button>(setup, "PhoenixSetUpButton").PerformClick());
        Assert.Equal("Configurations sent to Embosser.\n\rClick Ok to close program.", Ui.CloseMessageBox());
        Assert.True(clicked.Wait(10000));
        // Polls up to 100 times at 100 ms, about ten seconds, until the file has bytes and lpstat
        // lists no job left for Embosser.
        for (int tries = 0; tries < 100 && (new FileInfo(output).Length == 0 || DiscovererTests.Cups("lpstat", "-o Embosser") != ""); tries++)
            Thread.Sleep(100);
        // A completed send also closes the window.
        Assert.True(Ui.Call(() => setup.IsDisposed));
        // ISO-8859-1 maps every byte to one character, so the sequence compares byte for byte.
        return File.ReadAllText(output, Encoding.GetEncoding("iso-8859-1"));
    }

    [Fact]
    public void StartListsPrintersModesCharacterSetsAndPaperSizes()
    {
        BRADATO_Setup setup = Start();
        var lists = Ui.Call(() => new[] { "Printer_Select", "comboBox2", "Upper_Character_Set", "Lower_Character_Set", "Paper_Size" }
            .Select(name => Find<ComboBox>(setup, name).Items.Cast<object>().Select(item => item.ToString()).ToArray()).ToArray());
        string lpp = Ui.Call(() => Find<TextBox>(setup, "LPP").Text);
        Ui.Call(() => setup.Close());

        Assert.Contains("Embosser", lists[0]);
        // Items come back as strings; later tests rely on index 2 being Jumbo and index 4 being
        // Petite.
        Assert.Equal(new[] { "Library of Congress", "California Sign", "Jumbo", "Relaxed Line Spacing", "Petite", "Petite Relaxed", "Marburg" }, lists[1]);
        Assert.Equal(6, lists[2].Length);
        Assert.Equal(8, lists[3].Length);
        Assert.Equal(new[] { "11.5 X 11", "8.5 X 11" }, lists[4]);
        // 11 inches over 0.4 a line is 27.5, and only the whole 27 lines count.
        Assert.Equal("27", lpp);
    }

    [Fact]
    public void SendPutsTheSetupSequenceIntoTheQueue()
    {
        // In these expected strings a number travels as one character, 64 plus the value. So left
        // margin 3 is C, margin 40 is h, offset 15 is O and 23 lines are W, while the intensity is
        // written as decimal text.
        string sent = Send(setup =>
        {
            // Unchecked gives KA, where the checked default in a fresh window gives K@.
            Find<CheckBox>(setup, "checkBox3").Checked = false;
            Find<ComboBox>(setup, "embosserSelection").SelectedItem = "Cyclone";
            Find<ComboBox>(setup, "Paper_Size").SelectedIndex = 1;
            Find<ComboBox>(setup, "comboBox2").SelectedIndex = 4;
            // (11 - 1.5) / 0.4 is 23.75, and the line count keeps only the whole 23.
            Find<NumericUpDown>(setup, "Top_Offest").Value = 1.5m;
            Find<NumericUpDown>(setup, "Left_Margin").Value = 3;
            Find<NumericUpDown>(setup, "Right_Margin").Value = 40;
            Find<ComboBox>(setup, "Upper_Character_Set").SelectedIndex = 2;
            Find<ComboBox>(setup, "Lower_Character_Set").SelectedIndex = 3;
            Find<NumericUpDown>(setup, "Dot_Intensity").Value = 2.9m;
        });

        // Eight-dot, top side only, Petite, offset 15, margins 3 and 40, sets 2 and 3, intensity,
        // height 11 and (11 - 1.5) / 0.4 = 23 lines.
        Assert.Equal(ESC + "KA" + ESC + "iA" + ESC + "Ftt4" + ESC + "tO" + ESC + "LC" + ESC + "Rh" + ESC + "ABC"
            + ESC + "F12.9\n\n" + ESC + "TK" + ESC + "QW" + "\u001a", sent);
    }

    [Fact]
    public void PaperModeAndOffsetChangesRecomputeLinesAndRightMargin()
    {
        BRADATO_Setup setup = Start();
        // Joins LPP and Right_Margin as lines/cells, so one string records each step.
        Func<string> limits = () => Find<TextBox>(setup, "LPP").Text + "/" + Find<NumericUpDown>(setup, "Right_Margin").Value;
        string[] seen = Ui.Call(() =>
        {
            var steps = new System.Collections.Generic.List<string>();
            // 8.5 X 11 keeps 27 lines and lowers the right margin's maximum to 35.
            Find<ComboBox>(setup, "Paper_Size").SelectedIndex = 1;
            steps.Add(limits());
            // Jumbo gives 11 / 0.44 = 25 lines.
            Find<ComboBox>(setup, "comboBox2").SelectedIndex = 2;
            steps.Add(limits());
            // A 2 inch offset leaves 9 inches, and 9 / 0.44 = 20.45, so 20 lines.
            Find<NumericUpDown>(setup, "Top_Offest").Value = 2;
            steps.Add(limits());
            // Moving to 20 before 54 makes the last step show a raised value being clamped to 28,
            // not one that simply stayed at the maximum.
            Find<NumericUpDown>(setup, "Right_Margin").Value = 20;
            Find<NumericUpDown>(setup, "Right_Margin").Value = 54;
            steps.Add(limits());
            setup.Close();
            return steps.ToArray();
        });

        // 8.5 wide: 45 - 2.3 / 1.2 * 5 = 35 cells; Jumbo: 36 - 2.3 / 1.2 * 4 = 28 cells at 0.44 a
        // line; a margin above the maximum comes down to it.
        Assert.Equal(new[] { "27/35", "25/28", "20/28", "20/28" }, seen);
    }

    [Fact]
    public void CustomPaperSizeIsAddedSelectedKeptAndSent()
    {
        BRADATO_Setup setup = Start();
        // Posted because the click does not return while Form2 is open; WaitFor hands that window
        // to the test.
        var clicked = Ui.Post(() => Find<Button>(setup, "CustomPaperAdd").PerformClick());
        Form2 custom = Ui.WaitFor<Form2>();
        Ui.Call(() =>
        {
            custom.CustomWidth.Value = 9.5m;
            custom.CustomHeight.Value = 11.5m;
            Find<Button>(custom, "OK").PerformClick();
        });
        Assert.True(clicked.Wait(10000));
        // The selection is read before Close, which saves the list and selection that the next
        // window restores.
        string selected = Ui.Call(() => Find<ComboBox>(setup, "Paper_Size").SelectedItem.ToString());
        Ui.Call(() => setup.Close());
        object[] sizes = null;
        int restored = -1;
        // This Send opens a fresh window, so sizes and restored show only what the previous window
        // saved.
        string sent = Send(again =>
        {
            sizes = Find<ComboBox>(again, "Paper_Size").Items.Cast<object>().ToArray();
            restored = Find<ComboBox>(again, "Paper_Size").SelectedIndex;
        });

        Assert.Equal("9.5 X 11.5", selected);
        Assert.Equal(new object[] { "11.5 X 11", "8.5 X 11", "9.5 X 11.5" }, sizes);
        Assert.Equal(2, restored);
        // 39 cells, 11.5 inches rounded to 12 and 11.5 / 0.4 = 28 lines.
        Assert.EndsWith(ESC + "Rg" + ESC + "A@@" + ESC + "F12.4\n\n" + ESC + "TL" + ESC + "Q\\" + "\u001a", sent);
    }

    [Fact]
    public void SendUnderCostaRicanSpanishReadsAndWritesDecimalPoints()
    {
        // The handlers run in the culture of the thread that calls them.
        CultureInfo before = CultureInfo.CurrentCulture, before_ui = CultureInfo.CurrentUICulture;
        // es-CR writes decimals with a comma, so an intensity formatted by culture would read 2,4
        // and fail the match.
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("es-CR");
        try
        {
            // Only the paper size changes, so the other codes are those of a fresh window, such as
            // left margin 1 as A and 27 lines as [.
            string sent = Send(setup => Find<ComboBox>(setup, "Paper_Size").SelectedIndex = 1);

            // 8.5 wide: 35 cells; the intensity 2.4 with a point.
            Assert.Equal(ESC + "K@" + ESC + "iB" + ESC + "Ftt0" + ESC + "t@" + ESC + "LA" + ESC + "Rc" + ESC + "A@@"
                + ESC + "F12.4\n\n" + ESC + "TK" + ESC + "Q[" + "\u001a", sent);
        }
        finally
        {
            // Restored in finally so that a failed assertion does not leave es-CR on the thread
            // for later tests.
            CultureInfo.CurrentCulture = before;
            CultureInfo.CurrentUICulture = before_ui;
        }
    }

    [Fact]
    public void ClosingSavesTheSettingsAndTheNextStartRestoresThem()
    {
        BRADATO_Setup setup = Start();
        Ui.Call(() =>
        {
            Find<ComboBox>(setup, "Paper_Size").SelectedIndex = 1;
            // Index 5 is Petite Relaxed. With the 0.5 offset it produces the 21 lines checked
            // after restart, a value derived rather than set.
            Find<ComboBox>(setup, "comboBox2").SelectedIndex = 5;
            Find<NumericUpDown>(setup, "Top_Offest").Value = 0.5m;
            Find<NumericUpDown>(setup, "Left_Margin").Value = 4;
            Find<NumericUpDown>(setup, "Right_Margin").Value = 30;
            Find<NumericUpDown>(setup, "Dot_Intensity").Value = 1.5m;
            Find<ComboBox>(setup, "Upper_Character_Set").SelectedIndex = 5;
            Find<ComboBox>(setup, "Lower_Character_Set").SelectedIndex = 7;
            Find<CheckBox>(setup, "checkBox3").Checked = false;
            setup.Close();
        });
        // The new window reads what Close wrote to this test's XDG_DATA_HOME folder.
        BRADATO_Setup again = Start();
        string restored = Ui.Call(() => string.Join(",",
            Find<ComboBox>(again, "Paper_Size").SelectedIndex, Find<ComboBox>(again, "comboBox2").SelectedIndex,
            Find<NumericUpDown>(again, "Top_Offest").Value, Find<NumericUpDown>(again, "Left_Margin").Value,
            Find<NumericUpDown>(again, "Right_Margin").Value, Find<TextBox>(again, "LPP").Text,
            Find<NumericUpDown>(again, "Dot_Intensity").Value, Find<ComboBox>(again, "Upper_Character_Set").SelectedIndex,
            Find<ComboBox>(again, "Lower_Character_Set").SelectedIndex, Find<CheckBox>(again, "checkBox3").Checked));
        Ui.Call(() => again.Close());

        // string.Join formats the decimals in the current culture, so 0.5 and 1.5 match only under
        // a culture that uses a decimal point.
        Assert.Equal("1,5,0.5,4,30,21,1.5,5,7,False", restored);
    }

    [Fact]
    public void ResetRestoresTheFactorySettings()
    {
        BRADATO_Setup setup = Start();
        string reset = Ui.Call(() =>
        {
            Find<ComboBox>(setup, "Paper_Size").SelectedIndex = 1;
            Find<ComboBox>(setup, "comboBox2").SelectedIndex = 3;
            Find<NumericUpDown>(setup, "Top_Offest").Value = 2;
            Find<NumericUpDown>(setup, "Left_Margin").Value = 6;
            Find<NumericUpDown>(setup, "Dot_Intensity").Value = 1.2m;
            Find<ComboBox>(setup, "Upper_Character_Set").SelectedIndex = 1;
            Find<ComboBox>(setup, "Lower_Character_Set").SelectedIndex = 1;
            Find<CheckBox>(setup, "checkBox3").Checked = false;
            // The click runs inside this Ui.Call, so the values read next already show its effect.
            Find<Button>(setup, "Reset").PerformClick();
            // The expected factory values include right margin 45 and 27 lines, both matching the
            // 11.5 X 11 paper and zero offset that Reset sets.
            string values = string.Join(",",
                Find<ComboBox>(setup, "Paper_Size").SelectedIndex, Find<ComboBox>(setup, "comboBox2").SelectedIndex,
                Find<NumericUpDown>(setup, "Top_Offest").Value, Find<NumericUpDown>(setup, "Left_Margin").Value,
                Find<NumericUpDown>(setup, "Right_Margin").Value, Find<TextBox>(setup, "LPP").Text,
                Find<NumericUpDown>(setup, "Dot_Intensity").Value, Find<ComboBox>(setup, "Upper_Character_Set").SelectedIndex,
                Find<ComboBox>(setup, "Lower_Character_Set").SelectedIndex, Find<CheckBox>(setup, "checkBox3").Checked);
            setup.Close();
            return values;
        });

        Assert.Equal("0,0,0,1,45,27,2.4,0,0,True", reset);
    }

    [Theory]
    [InlineData("Phoenix", null, '\u0042')]
    [InlineData("Trident", "interpoint", '\u0040')]
    [InlineData("Trident", "plane1", '\u0041')]
    [InlineData("Trident", "plane2", '\u0042')]
    [InlineData("Cyclone", null, '\u0041')]
    public void EmbosserModelAndSideSetTheSideCode(string a_model, string a_side, char a_code)
    {
        string sent = Send(setup =>
        {
            Find<ComboBox>(setup, "embosserSelection").SelectedItem = a_model;
            // The Phoenix and Cyclone rows choose no side, so their code comes from the model
            // alone.
            if (a_side != null) Find<RadioButton>(setup, a_side).Checked = true;
        });

        // Takes ESC, i and the one code character after the first ESC i in the output.
        Assert.Equal(ESC + "i" + a_code, sent.Substring(sent.IndexOf(ESC + "i"), 3));
    }

    [Fact]
    public void TridentAfterAnotherModelSendsInterpointAgain()
    {
        string sent = Send(setup =>
        {
            var model = Find<ComboBox>(setup, "embosserSelection");
            model.SelectedItem = "Trident";
            model.SelectedItem = "Phoenix";
            // Switching away and back ends with interpoint's @, the same code a fresh Trident row
            // with interpoint gets.
            model.SelectedItem = "Trident";
        });

        Assert.Equal(ESC + "i@", sent.Substring(sent.IndexOf(ESC + "i"), 3));
    }

    [Fact]
    public void OpenPrinterFailsForAQueueCupsDoesNotHave()
    {
        IntPtr handle;
        // Both calls report a queue CUPS lacks by returning false, without throwing.
        Assert.False(PrintHandler.OpenPrinter("NoSuchEmbosser", out handle, IntPtr.Zero));
        Assert.False(PrintHandler.SendStringToPrinter("NoSuchEmbosser", "setup", "Phoenix Embosser File"));
    }
}
