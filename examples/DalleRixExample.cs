/*
 * Each library is built, changed, saved and then built again as a fresh instance. The second
 * printout therefore shows what Save stored, not what the first object still holds in memory.
 */
using System;
using System.Collections.Generic;
using DalleRix;

namespace Examples
{
    /// <summary>
    /// DalleRix's libraries (list, add, save, load again, look up by name), then a string sent raw
    /// to a printer queue and a small dot pattern encoded.
    /// </summary>
    static class DalleRixExample
    {
        /// <summary>
        /// Enumerating the library yields its sizes as strings, which are joined with commas into
        /// one console line.
        /// </summary>
        static string Sizes(PaperSizeLibrary a_paper)
        {
            var sizes = new List<string>();
            foreach (string size in a_paper)
                sizes.Add(size);
            return string.Join(", ", sizes);
        }

        public static void Run(string a_printer)
        {
            var paper = new PaperSizeLibrary();
            Console.WriteLine("Paper sizes: " + Sizes(paper));
            paper.Add("9.5 X 12.0");
            paper.Save();
            paper = new PaperSizeLibrary();
            Console.WriteLine("Loaded again: " + Sizes(paper) + "; contains 9.5 X 12.0: " + paper.Contains("9.5 X 12.0"));

            var embossers = new EmbosserLibrary();
            Console.WriteLine("Embosser models: " + string.Join(", ", embossers.EmbosserModels));
            embossers.Add(new Embosser("Trident", 11.5, 12, 1.2));
            embossers.Save();
            Embosser trident = new EmbosserLibrary()["Trident"];
            Console.WriteLine("Loaded again, Trident: form width " + trident.MaximumFormWidth + ", " + trident.SolonoidCount + " solenoids " + trident.SolonoidSpacing + " apart");

            var units = new InstalledUnitLibrary();
            Console.WriteLine("Installed units: " + units.Count);
            // The unit is named after a_printer, so the lookup by that same name after reloading
            // finds it.
            units.Add(new InstalledUnit(a_printer, "socket://embosser:9100", true));
            units.Save();
            InstalledUnit unit = new InstalledUnitLibrary()[a_printer];
            Console.WriteLine("Loaded again, " + unit.DisplayName + ": " + unit.DevicePath + (unit.IsDefault ? ", the default" : ""));

            string text = "DalleRix example\n";
            // The same a_printer names the queue that the raw text goes to.
            Console.WriteLine("SendStringToPrinter(" + a_printer + "): " + PrintHandler.SendStringToPrinter(a_printer, text, "DalleRix example"));

            // Three columns of three dots: one raised dot, a blank column, two runs.
            bool[,] dots = { { true, false, true }, { false, false, false }, { false, false, true } };
            // The float array has the same 3 by 3 shape as dots, and Encode's result is printed as
            // a byte count.
            Console.WriteLine("Encode of a 3 x 3 dot pattern: " + PrintHandler.Encode(dots, new float[3, 3]) + " bytes");
        }
    }
}
