/*
 * Each test changes a library, saves it and reads a new instance back, checking both the in-memory
 * result and what was stored. The last test checks Encode's byte count for one dot pattern.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalleRix;
using Xunit;

/// <summary>DalleRix's libraries in an empty data folder of their own, and Encode.</summary>
public class DalleRixTests
{
    /// <summary>
    /// xUnit makes a new instance for every test and runs one class's tests one at a time. Each
    /// test therefore gets its own not-yet-existing folder as XDG_DATA_HOME.
    /// </summary>
    public DalleRixTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "dallerix-tests-" + Guid.NewGuid()));
    }

    static List<string> Sizes(PaperSizeLibrary a_paper)
    {
        var sizes = new List<string>();
        foreach (string size in a_paper)
            sizes.Add(size);
        return sizes;
    }

    [Fact]
    public void PaperSizesStartWithTheDefaultsAndAreSavedAndLoadedAgain()
    {
        var paper = new PaperSizeLibrary();
        Assert.Equal(new[] { "11.5 X 11.0", "8.5 X 11.0" }, Sizes(paper));
        paper.Add("9.5 X 12.0");
        paper.Remove("11.5 X 11.0");
        paper.Save();

        var loaded = new PaperSizeLibrary();
        // The default 11.5 X 11.0 is gone and the added size follows 8.5 X 11.0, so both the
        // removal and the order come through Save. With two entries left, index 2 must throw.
        Assert.Equal(new[] { "8.5 X 11.0", "9.5 X 12.0" }, Sizes(loaded));
        Assert.True(loaded.Contains("9.5 X 12.0"));
        Assert.Throws<IndexOutOfRangeException>(() => loaded[2]);
    }

    [Fact]
    public void InstalledUnitsAreSavedAndLookedUpByName()
    {
        var units = new InstalledUnitLibrary();
        Assert.Equal(0, units.Count);
        units.Add(new InstalledUnit("Phoenix-1", "socket://198.51.100.11:9100", true));
        units.Add(new InstalledUnit("Cyclone-2", "socket://198.51.100.12:9100", false));
        units.Add(new InstalledUnit("Trident-3", "socket://198.51.100.13:9100", false));
        units.Remove("Trident-3");
        // Looked up at once, before any Save and Load.
        Assert.Equal(new[] { "Phoenix-1", "Cyclone-2" }, units.InstalledUnits);
        Assert.Equal("socket://198.51.100.12:9100", units["Cyclone-2"].DevicePath);
        // A removed unit looks up as null rather than throwing.
        Assert.Null(units["Trident-3"]);
        units.Save();

        var loaded = new InstalledUnitLibrary();
        Assert.Equal(new[] { "Phoenix-1", "Cyclone-2" }, loaded.InstalledUnits);
        Assert.Equal("socket://198.51.100.12:9100", loaded["Cyclone-2"].DevicePath);
        Assert.True(loaded["Phoenix-1"].IsDefault);
        // Trident does not match Trident-3 by prefix, and the library never held a unit with
        // exactly that name.
        Assert.Null(loaded["Trident"]);
    }

    [Fact]
    public void EmbossersStartWithTwoModelsAndAddedOnesAreLoadedAgain()
    {
        var embossers = new EmbosserLibrary();
        Assert.Equal(new[] { "Phoenix", "Phoenix Attache" }, embossers.EmbosserModels);
        embossers.Add(new Embosser("Trident", 11.5, 12, 1.2));
        embossers.Remove("Phoenix Attache");
        Assert.Equal(new[] { "Phoenix", "Trident" }, embossers.EmbosserModels);
        Assert.Equal(12, embossers["Trident"].SolonoidCount);
        Assert.Null(embossers["Phoenix Attache"]);
        embossers.Save();

        // Read from a fresh library, so all three values come from what Save wrote.
        Embosser trident = new EmbosserLibrary()["Trident"];
        Assert.Equal(new object[] { 11.5, 12, 1.2 }, new object[] { trident.MaximumFormWidth, trident.SolonoidCount, trident.SolonoidSpacing });
    }

    [Fact]
    public void EncodeCodesEachRunOfEachColumn()
    {
        // Columns: one raised dot, blank, a raised dot after a gap, two runs. 26 + 1 + 36 + 51
        // bits: a flag bit per column, 15 for each run and 10 after each run or leading gap.
        bool[,] dots =
        {
            { true, false, false, true },
            { false, false, true, false },
            { false, false, false, true },
        };

        // By the count above, the pattern takes 114 bits, and Encode returns 114 / 8 = 14.25, a
        // fractional byte count rather than a rounded-up whole byte. The float array matches the 3
        // by 4 dots.
        Assert.Equal(114 / 8f, PrintHandler.Encode(dots, new float[3, 4]));
    }
}
