using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DordaVan;
using Embedded_Device_Discoverer;
using pop_up_help;
using Xunit;

/// <summary>
/// Form1 over loopback: its broadcast setting points at 127.0.0.1, and a test socket on 127.0.0.2
/// plays the embosser. Scripts/run.sh routes the stand-in's test subnet 198.51.100.0/24 to a
/// network namespace with no device on 198.51.100.250, so a ping there gets no answer.
/// </summary>
public class DiscovererTests
{
    /// <summary>
    /// Sent in every discovery reply. Its bytes 2, 0, 0, 0, 0, 1 are what Form1 must put after
    /// ETCPI or ETCPH when it addresses this device.
    /// </summary>
    const string MAC = "02-00-00-00-00-01";
    static Form1 shown;

    /// <summary>
    /// The main window, shown once: Form1_Load binds UDP 30303, which stays bound. Its broadcast
    /// setting points at this machine.
    /// </summary>
    internal static Form1 Discoverer()
    {
        if (shown == null)
        {
            // Generated Settings classes are internal to their assembly, so the instance is
            // reached through reflection. The address is changed before the form is created.
            var settings = (ApplicationSettingsBase)typeof(Form1).Assembly.GetType("DordaVan.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["BroadcastAddress"] = "127.0.0.1";
            shown = Ui.Call(() => { var form = new Form1(); form.Show(); return form; });
        }
        return shown;
    }

    static ListView Units(Form1 a_form)
    {
        return Ui.Find<ListView>(a_form, "AvailableUnits");
    }

    /// <summary>An embosser's socket on 127.0.0.2:30303, which gets what Form1 sends there.</summary>
    static UdpClient Embosser()
    {
        var device = new UdpClient();
        device.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        device.Client.Bind(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 30303));
        // Receive then throws a SocketException after 20 seconds, instead of blocking forever,
        // when Form1 sends nothing.
        device.Client.ReceiveTimeout = 20000;
        return device;
    }

    /// <summary>Discover Devices, answered by a_device; returns the rows listed.</summary>
    static string[][] Discover(Form1 a_form, UdpClient a_device)
    {
        Ui.Call(() => Ui.Find<Button>(a_form, "cmdDiscoverDevices").PerformClick());
        byte[] answer = Encoding.ASCII.GetBytes("Phoenix-1\r\n" + MAC + "\r\nEmbosser Discovered, page count 3");
        a_device.Send(answer, answer.Length, new IPEndPoint(IPAddress.Loopback, 30303));
        // Waits at most 100 × 50 ms, five seconds, for a first row. The further 300 ms gives any
        // later row time to show up before the rows are read.
        for (int tries = 0; tries < 100 && Ui.Call(() => Units(a_form).Items.Count) == 0; tries++)
            Thread.Sleep(50);
        Thread.Sleep(300);
        return Ui.Call(() => Units(a_form).Items.Cast<ListViewItem>()
            .Select(row => row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray()).ToArray());
    }

    /// <summary>
    /// Discovers a_device, selects its row or not, clicks a_button and answers its dialog with
    /// a_typed.
    /// </summary>
    static void Change(Form1 a_form, UdpClient a_device, bool a_selected, string a_button, string a_typed)
    {
        Discover(a_form, a_device);
        // Every row is selected, or none when a_selected is false; that is how the no-selection
        // tests reach their message.
        Ui.Call(() => { foreach (ListViewItem row in Units(a_form).Items) row.Selected = a_selected; });
        Ui.Post(() => Ui.Find<Button>(a_form, a_button).PerformClick());
        Form dialog = Ui.WaitFor(f => f is EnterIP || f is EnterHostName);
        Ui.Call(() =>
        {
            dialog.Controls.OfType<TextBox>().First().Text = a_typed;
            Ui.Find<Button>(dialog, "Submit").PerformClick();
        });
    }

    [Fact]
    public void AboutOpensTheAboutBoxWithItsTexts()
    {
        Form1 form = Discoverer();
        Ui.Post(() => Ui.Find<Button>(form, "button1").PerformClick());
        AboutHelp about = Ui.WaitFor<AboutHelp>();
        // label1, labelVersion and labelCopyright are the Name values that AboutHelp's
        // InitializeComponent gives its labels, which is what the Controls indexer looks up.
        string[] texts = Ui.Call(() => new[] { about.Text, about.Controls["label1"].Text, about.Controls["labelVersion"].Text, about.Controls["labelCopyright"].Text });
        Ui.Call(() => about.Close());

        Assert.Equal(new[] { "About Firebird Ethernet Discovery Tool", "Firebird Ethernet Discovery", "Version 21.0", "Copyright 2012" }, texts);
    }

    [Fact]
    public void BrowserOpensMaximized()
    {
        FormWindowState state = Ui.Call(() =>
        {
            var browser = new Browser();
            browser.Show();
            browser.Close();
            return browser.WindowState;
        });

        Assert.Equal(FormWindowState.Maximized, state);
    }

    [Fact]
    public void HelpManualSitsBesideTheProgram()
    {
        // Help opens "fbge.chm" from the program's folder.
        string manual = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "fbge.chm");

        // Compiled HTML Help files start with the characters ITSF, so this checks that the file is
        // a real help file and not merely present.
        Assert.Equal("ITSF", new string(File.ReadAllText(manual).Take(4).ToArray()));
    }

    [Fact]
    public void DiscoverListsEachAnswerAndDropsItsOwnBroadcast()
    {
        Form1 form = Discoverer();
        using (UdpClient device = Embosser())
        {
            string[][] rows = Discover(form, device);

            // Exactly one row, for the test embosser; Form1's own discovery broadcast is not
            // listed.
            Assert.Equal(new[] { new[] { "127.0.0.2", "Phoenix-1", MAC, "Embosser Discovered, page count 3" } }, rows);
            Assert.False(Ui.Call(() => Ui.Find<ProgressBar>(form, "progressBar1").Visible));
        }
    }

    [Fact]
    public void DiscoverWithoutAnswerSaysNoneFoundWhenTheProgressRunsOut()
    {
        Form1 form = Discoverer();
        // No embosser socket exists in this test, so nothing answers and only the none-found
        // message can come.
        Ui.Call(() => Ui.Find<Button>(form, "cmdDiscoverDevices").PerformClick());

        Assert.StartsWith("No Enabling Embossers found.", Ui.CloseMessageBox());
        Assert.Equal(0, Ui.Call(() => Units(form).Items.Count));
    }

    [Fact]
    public void ChangeIpSendsTheMacAndTheReversedAddressToTheSelectedDevice()
    {
        Form1 form = Discoverer();
        using (UdpClient device = Embosser())
        {
            Change(form, device, true, "ipChange", "198.51.100.250");
            IPEndPoint from = null;
            byte[] sent = device.Receive(ref from);

            Assert.Equal(Encoding.ASCII.GetBytes("ETCPI").Concat(new byte[] { 2, 0, 0, 0, 0, 1, 250, 100, 51, 198 }), sent);
        }
    }

    [Theory]
    [InlineData("198.51.100", "Invalid Format")]
    [InlineData("198.51.100.20.1", "Invalid Format")]
    [InlineData("127.0.0.1", "IP in use.")]
    public void ChangeIpRefusesAMalformedOrAnsweringAddress(string a_typed, string a_message)
    {
        Form1 form = Discoverer();
        using (UdpClient device = Embosser())
        {
            Change(form, device, true, "ipChange", a_typed);

            Assert.Equal(a_message, Ui.CloseMessageBox());
            // Available is the count of bytes waiting on the device's socket, so 0 means Form1
            // sent it no change after refusing.
            Assert.Equal(0, device.Available);
        }
    }

    [Fact]
    public void ChangeHostnameSendsTheMacAndSixteenNameBytesToTheSelectedDevice()
    {
        Form1 form = Discoverer();
        using (UdpClient device = Embosser())
        {
            // Braille-Lab is 11 characters, so four blanks and a zero fill the 16 name bytes,
            // making 5 + 6 + 16 = 27 bytes sent.
            Change(form, device, true, "hostnameChange", "Braille-Lab");
            IPEndPoint from = null;
            byte[] sent = device.Receive(ref from);

            // Padded with blanks to 16 bytes, the last one zero.
            Assert.Equal(Encoding.ASCII.GetBytes("ETCPH").Concat(new byte[] { 2, 0, 0, 0, 0, 1 }).Concat(Encoding.ASCII.GetBytes("Braille-Lab    \0")), sent);
        }
    }

    [Theory]
    [InlineData("ipChange")]
    [InlineData("hostnameChange")]
    public void ChangesWithoutASelectedDeviceSayToSelectOne(string a_button)
    {
        Form1 form = Discoverer();
        using (UdpClient device = Embosser())
        {
            Change(form, device, false, a_button, "198.51.100.250");

            Assert.Equal("Please Select a Device", Ui.CloseMessageBox());
        }
    }

    /// <summary>Runs a CUPS command and returns what it printed.</summary>
    internal static string Cups(string a_command, string a_arguments)
    {
        // Standard error is redirected but never read, so a failing command returns only its
        // standard output, which is often empty.
        var run = Process.Start(new ProcessStartInfo(a_command, a_arguments) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
        string output = run.StandardOutput.ReadToEnd();
        run.WaitForExit();
        return output.Trim();
    }

    [Fact]
    public void InstallCreatesTheQueueOnceForTheSelectedDevice()
    {
        Form1 form = Discoverer();
        // Deletes any Phoenix-1 queue left from an earlier run, so the first Install has nothing
        // to collide with.
        Cups("lpadmin", "-x Phoenix-1");
        using (UdpClient device = Embosser())
        {
            Discover(form, device);
            Ui.Post(() => Ui.Find<Button>(form, "Install").PerformClick());
            Assert.Equal("You must select an embosser before trying to install one.", Ui.CloseMessageBox());

            Ui.Call(() => Units(form).Items[0].Selected = true);
            // With the row selected, the install click has 20 seconds to finish before the
            // assertion fails.
            Assert.True(Ui.Post(() => Ui.Find<Button>(form, "Install").PerformClick()).Wait(20000));
            string queue = Cups("lpstat", "-v Phoenix-1");
            Ui.Post(() => Ui.Find<Button>(form, "Install").PerformClick());
            string again = Ui.CloseMessageBox();
            // Deleted before the assertions, so a failing assertion leaves no queue behind for the
            // next run.
            Cups("lpadmin", "-x Phoenix-1");

            Assert.Equal("device for Phoenix-1: socket://127.0.0.2:9100", queue);
            Assert.StartsWith("There is already an embosser installed with that name.", again);
        }
    }
}
