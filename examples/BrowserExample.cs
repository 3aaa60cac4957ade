using System;
using System.Windows.Forms;
using DordaVan;

namespace Examples
{
    /// <summary>
    /// DordaVan's Browser window on a page. It opens maximized; Mono's WebBrowser has no engine, so
    /// the page does not render there.
    /// </summary>
    static class BrowserExample
    {
        public static void Run(string a_page)
        {
            var browser = new Browser();
            browser.Webbrowser.Navigate(a_page);
            browser.Shown += (sender, e) => Console.WriteLine("Browser: " + browser.Text + ", " + browser.WindowState + ", asked for " + a_page);
            Application.Run(browser);
        }
    }
}
