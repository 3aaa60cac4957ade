using System.Configuration;
using System.Windows.Forms;
using Embedded_Device_Discoverer;
using pop_up_help;
using Xunit;

public class DiscovererTests
{
    static Form1 shown;

    /// <summary>
    /// The main window, shown once: Form1_Load binds UDP 30303, which stays bound. Its broadcast
    /// setting points at this machine.
    /// </summary>
    internal static Form1 Discoverer()
    {
        if (shown == null)
        {
            var settings = (ApplicationSettingsBase)typeof(Form1).Assembly.GetType("DordaVan.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["BroadcastAddress"] = "127.0.0.1";
            shown = Ui.Call(() => { var form = new Form1(); form.Show(); return form; });
        }
        return shown;
    }

    [Fact]
    public void AboutOpensTheAboutBoxWithItsTexts()
    {
        Form1 form = Discoverer();
        Ui.Post(() => ((Button)form.Controls["button1"]).PerformClick());
        AboutHelp about = Ui.WaitFor<AboutHelp>();
        string[] texts = Ui.Call(() => new[] { about.Text, about.Controls["label1"].Text, about.Controls["labelVersion"].Text, about.Controls["labelCopyright"].Text });
        Ui.Call(() => about.Close());

        Assert.Equal(new[] { "About Firebird Ethernet Discovery Tool", "Firebird Ethernet Discovery", "Version 21.0", "Copyright 2012" }, texts);
    }
}
