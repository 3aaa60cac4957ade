using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace DalleRix
{
    /// <summary>
    /// A mannaged list of paper sizes from PaperSizes.xml
    /// </summary>
    public class PaperSizeLibrary : IDisposable
    {
        /// <summary>
        /// IEnumerator GetEnumerator() the iterator of the internal collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // This returns the List enumerator, so the IEnumerator members implemented on
            // PaperSizeList are not used here.
            return DataSet.GetEnumerator();
        }

        /// <summary>
        /// public int Count number of Paper Sizes.
        /// </summary>
        public int Count
        {
            get
            {
                return DataSet.Count;
            }
        }

        /// <summary>
        /// public string this[int index] indexer to look up paper sizes.
        ///   Throws IndexOutOfRangeException if index is invalid.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string this[int index]
        {
            get
            {
                if (index >= 0 && index < Count)
                {
                    return DataSet[index];
                }
                else
                {
                    // An index outside 0..Count-1 throws IndexOutOfRangeException instead of
                    // returning null.
                    throw new IndexOutOfRangeException("Index of: " + index.ToString() + " does not represted a valid page size.");
                }
            }
        }

        protected PaperSizeList DataSet = new PaperSizeList();

        public PaperSizeLibrary() {
            string app_data_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);

            // CreateDirectory is guarded by Exists. Save and Load both assume the RalreZo folder
            // is there.
            if (!Directory.Exists(app_data_path + "\\RalreZo"))
            {
                Directory.CreateDirectory(app_data_path + "\\RalreZo");
            }

            if (!File.Exists(app_data_path + "\\RalreZo\\PaperSizes.xml"))
            {
                // Default sizes are written only when PaperSizes.xml is missing. Returning here
                // skips Load because the list is already in memory.
                DataSet.Add("11.5 X 11.0");
                DataSet.Add("8.5 X 11.0");
                Save();
                return;
            }
            Load();
        }

        /// <summary>
        /// Add adds a new Paper Size to the Library.
        /// </summary>
        /// <param name="a_display_text"></param>
        public void Add(string a_display_text)
        {
            DataSet.Add(a_display_text);
        }

        /// <summary>
        /// Remove Release a Paper Size from the Library.
        /// </summary>
        /// <param name="a_display_text">Paper Size</param>
        public void Remove(string a_display_text)
        {
            // The loop runs backwards so that RemoveAt does not shift entries that have not been
            // checked yet. Every matching entry is removed, duplicates included.
            for (int indx = Count - 1; indx >= 0; indx--)
            {
                if (DataSet[indx] == a_display_text)
                {
                    DataSet.RemoveAt(indx);
                }
            }
        }

        /// <summary>
        /// Save method
        /// </summary>
        public void Save()
        {
            using (StreamWriter stream_writer = new StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)+"\\RalreZo\\PaperSizes.xml"))
            {
                XmlSerializer xml_serializer = new XmlSerializer(typeof(PaperSizeList));

                // Serialize writes the whole list and overwrites PaperSizes.xml. The StreamWriter
                // constructor truncates any existing file.
                xml_serializer.Serialize(stream_writer, DataSet);
                stream_writer.Close();
            }
        }

        /// <summary>
        /// public Contains Determines if Library contains a Paper Size.
        /// </summary>
        /// <param name="a_key_value"></param>
        /// <returns></returns>
        public bool Contains( string a_key_value )
        {
            for (int indx = 0; indx < DataSet.Count; indx++)
            {
                // The == operator is an ordinal, case-sensitive comparison, so "8.5 x 11.0" does
                // not match "8.5 X 11.0".
                if (a_key_value == DataSet[indx]) return true;
            }
            return false;
        }

        /// <summary>
        /// public Sort Sort this Library of Paper Sizes.
        /// </summary>
        public void Sort()
        {
            // This is the default string sort, which compares by culture and not numerically, so
            // "11.5 X 11.0" comes before "8.5 X 11.0".
            DataSet.Sort();
        }

        /// <summary>
        /// public Dispose clears the Library.
        /// </summary>
        public void Dispose()
        {
            DataSet.Clear();
        }

        protected void Load()
        {
            DataSet.Clear();

            using (StreamReader stream_reader = new StreamReader(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\RalreZo\\PaperSizes.xml"))
            {
                XmlSerializer xml_serializer = new XmlSerializer(typeof(PaperSizeList));

                // Deserialize returns a new list object that replaces DataSet. The Clear call above
                // acts on the instance being discarded.
                DataSet = (PaperSizeList)xml_serializer.Deserialize(stream_reader);
                stream_reader.Close();
            }
        }

        #region Nested Types

        /// <summary>
        /// XmlSerializer handles this list as a plain sequence of strings. The Serializable
        /// attribute plays no part in that.
        /// </summary>
        [Serializable]
        public class PaperSizeList : List<string>, IEnumerator, IEnumerable
        {
            /// <summary>
            /// object IEnumerator.Current returns the active object in the list.
            /// </summary>
            object IEnumerator.Current
            {
                // These explicit members keep their own cursor, separate from foreach over the
                // list. Current is only valid after MoveNext has returned true.
                get { return this[CurrentPosition]; }
            }

            /// <summary>
            /// Reset sets the current position to minus one.
            /// </summary>
            void IEnumerator.Reset()
            {
                CurrentPosition = -1;
            }

            /// <summary>
            /// Provides a function to move the current position to the next position in the list, returns false if the end of the list is reached.
            /// </summary>
            /// <returns></returns>
            bool IEnumerator.MoveNext()
            {
                // MoveNext stops at Count - 1 and does not wrap, so it keeps returning false until
                // Reset sets the cursor back to -1.
                if (CurrentPosition < Count - 1)
                {
                    CurrentPosition++;
                    return true;
                }
                else return false;
            }

            /// <summary>
            /// Provides state of the current position in the list.
            /// </summary>
            protected int CurrentPosition = -1;


        }
        #endregion Nested Types
    }

    /// <summary>
    /// A mannaged list of Printers from the system.
    /// </summary>
    public class InstalledUnitLibrary : IDisposable
    {
        /// <summary>
        /// IEnumerator GetEnumerator() the iterator of the internal collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return DataSet.GetEnumerator();
        }

        /// <summary>
        /// public int Count number of Printers.
        /// </summary>
        public int Count
        {
            get
            {
                return DataSet.Count;
            }
        }

        protected InstalledUnitList DataSet = new InstalledUnitList();
        protected Dictionary<string, InstalledUnit> ManagedDataSet = new Dictionary<string, InstalledUnit>();
        public List<string> InstalledUnits = new List<string>();

        public InstalledUnitLibrary()
        {
            string app_data_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);

            if (!Directory.Exists(app_data_path + "\\RalreZo"))
            {
                Directory.CreateDirectory(app_data_path + "\\RalreZo");
            }

            if (!File.Exists(app_data_path + "\\RalreZo\\InstalledUnits.xml"))
            {
                // When no file exists, an empty list is written first, so the Load that follows
                // always has a file to read.
                Save();
            }

            Load();
        }

        /// <summary>
        /// Add adds a new Installed Unit to the Library.
        /// </summary>
        /// <param name="a_unit"></param>
        public void Add(InstalledUnit a_unit)
        {
            // The name index and InstalledUnits change with the list. A DisplayName already in
            // the library throws, as it does in Load, before anything changes.
            ManagedDataSet.Add(a_unit.DisplayName, a_unit);
            DataSet.Add(a_unit);
            InstalledUnits.Add(a_unit.DisplayName);
        }

        /// <summary>
        /// Remove Release an Installed Unit from the Library.
        /// </summary>
        /// <param name="a_display_name">DisplayName</param>
        public void Remove(string a_display_name)
        {
            // The loop runs backwards so RemoveAt cannot skip an adjacent match. All units with
            // this DisplayName are removed.
            for (int indx = Count - 1; indx >= 0; indx--)
            {
                if (DataSet[indx].DisplayName == a_display_name)
                {
                    DataSet.RemoveAt(indx);
                }
            }
            ManagedDataSet.Remove(a_display_name);
            InstalledUnits.Remove(a_display_name);
        }

        /// <summary>
        /// Save method
        /// </summary>
        public void Save()
        {
            using (StreamWriter stream_writer = new StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\RalreZo\\InstalledUnits.xml"))
            {
                XmlSerializer xml_serializer = new XmlSerializer(typeof(InstalledUnitList));

                xml_serializer.Serialize(stream_writer, DataSet);
                stream_writer.Close();
            }
        }

        /// <summary>
        /// public Sort Sort this Library of Installed Units according to Display Name.
        /// </summary>
        public void Sort()
        {
            // string.Compare is culture-sensitive and puts a null DisplayName before every other
            // name.
            DataSet.Sort((a_first, a_second) => string.Compare(a_first.DisplayName, a_second.DisplayName));
        }

        /// <summary>
        /// public Dispose clears the Library.
        /// </summary>
        public void Dispose()
        {
            DataSet.Clear();
            // Dispose only empties the in-memory collections; nothing on disk changes.
            InstalledUnits.Clear();
            ManagedDataSet.Clear();
        }

        protected void Load()
        {
            DataSet.Clear();

            using (StreamReader stream_reader = new StreamReader(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\RalreZo\\InstalledUnits.xml"))
            {
                XmlSerializer xml_serializer = new XmlSerializer(typeof(InstalledUnitList));

                // The deserialized list replaces DataSet entirely, so units added but never saved
                // are lost.
                DataSet = (InstalledUnitList)xml_serializer.Deserialize(stream_reader);
                stream_reader.Close();
            }

            ManagedDataSet.Clear();
            InstalledUnits.Clear();

            // Display names act as dictionary keys. Duplicate names in the file make Add throw
            // ArgumentException, and a null name throws ArgumentNullException, so Load fails.
            foreach (InstalledUnit itr in DataSet)
            {
                ManagedDataSet.Add(itr.DisplayName, itr);
            }

            // InstalledUnits is rebuilt from the dictionary keys, so it holds one entry per
            // distinct DisplayName.
            foreach (string entry in ManagedDataSet.Keys)
            {
                InstalledUnits.Add(entry);
            }
        }

        /// <summary>
        /// GetUnit access an Installed Unit by it's display name.
        ///   returns NULL if no matching unit is found.
        /// </summary>
        /// <param name="a_key_value">DisplayName</param>
        /// <returns></returns>
        public InstalledUnit this[string a_key_value]
        {
            get
            {
                // A null key returns null instead of reaching ContainsKey, which would throw for
                // it.
                if ((a_key_value != null) && (ManagedDataSet.ContainsKey(a_key_value)))
                {
                    return ManagedDataSet[a_key_value];
                }
                else
                {
                    return null;
                }
            }
        }

        #region Nested Types

        /// <summary>
        /// XmlRoot fixes the root element name. A file written with a different root name will not
        /// deserialize.
        /// </summary>
        [XmlRoot(ElementName="InstalledUnitList")]
        [XmlInclude(typeof(InstalledUnit))]
        public class InstalledUnitList : List<InstalledUnit>, IEnumerator, IEnumerable
        {
            /// <summary>
            /// object IEnumerator.Current returns the active object the list.
            /// </summary>
            object IEnumerator.Current
            {
                get { return this[CurrentPosition]; }
            }
      
            /// <summary>
            /// Reset sets the current position to minus one.
            /// </summary>
            void IEnumerator.Reset()
            {
                CurrentPosition = -1;
            }

            /// <summary>
            /// Provides a function to move the current position to the next position in the list, returns false if the end of the list is reached.
            /// </summary>
            /// <returns></returns>
            bool IEnumerator.MoveNext()
            {
                if (CurrentPosition < Count - 1)
                {
                    CurrentPosition++;
                    return true;
                }
                else return false;
            }

            /// <summary>
            /// Provides state of the current position in the list.
            /// </summary>
            protected int CurrentPosition = -1;
        }

        #endregion Nested Types
    }

    /// <summary>
    /// Emboss the Library of Embosser models.
    /// </summary>
    public class EmbosserLibrary : IDisposable
    {
        /// <summary>
        /// IEnumerator GetEnumerator() the iterator of the internal collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return DataSet.GetEnumerator();
        }

        /// <summary>
        /// public int Count number of Embossers.
        /// </summary>
        public int Count
        {
            get
            {
                return DataSet.Count;
            }
        }

        protected EmbosserList DataSet = new EmbosserList();
        protected Dictionary<string, Embosser> ManagedDataSet = new Dictionary<string, Embosser>();
        public List<string> EmbosserModels = new List<string>();

        public EmbosserLibrary()
        {
            string app_data_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);

            if (!Directory.Exists(app_data_path + "\\RalreZo"))
            {
                Directory.CreateDirectory(app_data_path + "\\RalreZo");
            }

            if (!File.Exists(app_data_path + "\\RalreZo\\Embossers.xml"))
            {
                // Default models are written to disk only when Embossers.xml is missing. Load then
                // reads them back, which also builds the name index.
                DataSet.Add(new Embosser("Phoenix", 12, 9, 1.2));
                DataSet.Add(new Embosser("Phoenix Attache", 8.5, 9, 1.2));
                Save();
            }

            Load();
        }

        /// <summary>
        /// Add adds a new Embosser to the Library.
        /// </summary>
        /// <param name="a_embosser"></param>
        public void Add(Embosser a_embosser)
        {
            // The name lookup and EmbosserModels change with the list. A Name already in the
            // library throws, as it does in Load, before anything changes.
            ManagedDataSet.Add(a_embosser.Name, a_embosser);
            DataSet.Add(a_embosser);
            EmbosserModels.Add(a_embosser.Name);
        }

        /// <summary>
        /// Remove Release an Embosser from the Library.
        /// </summary>
        /// <param name="a_model_name">Name</param>
        public void Remove(string a_model_name)
        {
            // The loop runs backwards so removals do not skip entries. All embossers with this
            // Name are removed.
            for (int indx = Count - 1; indx >= 0; indx--)
            {
                if (DataSet[indx].Name == a_model_name)
                {
                    DataSet.RemoveAt(indx);
                }
            }
            ManagedDataSet.Remove(a_model_name);
            EmbosserModels.Remove(a_model_name);
        }

        /// <summary>
        /// Save method
        /// </summary>
        public void Save()
        {
            using (StreamWriter stream_writer = new StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\RalreZo\\Embossers.xml"))
            {
                XmlSerializer xml_serializer = new XmlSerializer(typeof(EmbosserList));

                xml_serializer.Serialize(stream_writer, DataSet);
                stream_writer.Close();
            }
        }

        /// <summary>
        /// public Sort Sort this Library of Embossers according to Name.
        /// </summary>
        public void Sort()
        {
            DataSet.Sort((a_first, a_second) => string.Compare(a_first.Name, a_second.Name));
        }

        /// <summary>
        /// public Dispose clears the Library.
        /// </summary>
        public void Dispose()
        {
            DataSet.Clear();
        }

        protected void Load()
        {
            DataSet.Clear();

            using (StreamReader stream_reader = new StreamReader(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\RalreZo\\Embossers.xml"))
            {
                XmlSerializer xml_serializer = new XmlSerializer(typeof(EmbosserList));

                // Unsaved additions are discarded here, because DataSet is replaced by the file
                // contents.
                DataSet = (EmbosserList)xml_serializer.Deserialize(stream_reader);
                stream_reader.Close();
            }

            ManagedDataSet.Clear();
            EmbosserModels.Clear();

            // Model names act as keys. A duplicate or null Name in Embossers.xml makes Load throw.
            foreach (Embosser itr in DataSet)
            {
                ManagedDataSet.Add(itr.Name, itr);
            }

            // EmbosserModels mirrors the dictionary keys. Add and Remove keep it so.
            foreach (string entry in ManagedDataSet.Keys)
            {
                EmbosserModels.Add(entry);
            }
        }

        /// <summary>
        /// Access an Embosser by it's model name.
        ///   returns NULL if no matching embosser is found.
        /// </summary>
        /// <param name="a_key_value">Name</param>
        /// <returns></returns>
        public Embosser this[string a_key_value]
        {
            get
            {
                // A null or unknown model name yields null instead of an exception.
                if ((a_key_value != null) && (ManagedDataSet.ContainsKey(a_key_value)))
                {
                    return ManagedDataSet[a_key_value];
                }
                else
                {
                    return null;
                }
            }
        }

        #region Nested Types

        [XmlRoot(ElementName = "EmbosserList")]
        [XmlInclude(typeof(Embosser))]
        public class EmbosserList : List<Embosser>, IEnumerator, IEnumerable
        {
            /// <summary>
            /// object IEnumerator.Current returns the active object the list.
            /// </summary>
            object IEnumerator.Current
            {
                get { return this[CurrentPosition]; }
            }

            /// <summary>
            /// Reset sets the current position to minus one.
            /// </summary>
            void IEnumerator.Reset()
            {
                CurrentPosition = -1;
            }

            /// <summary>
            /// Provides a function to move the current position to the next position in the list, returns false if the end of the list is reached.
            /// </summary>
            /// <returns></returns>
            bool IEnumerator.MoveNext()
            {
                if (CurrentPosition < Count - 1)
                {
                    CurrentPosition++;
                    return true;
                }
                else return false;
            }

            /// <summary>
            /// Provides state of the current position in the list.
            /// </summary>
            protected int CurrentPosition = -1;
        }

        #endregion Nested Types
    }    
    
    /// <summary>
    /// class Embosser.
    /// </summary>
    [Serializable()]
    public class Embosser
    {
        /// <summary>
        /// public string Name member
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// public double MaximumFormWidth in inches.
        /// </summary>
        public double MaximumFormWidth
        {
            get;
            set;
        }

        /// <summary>
        /// public int SolonoidCount, number of eletro-magnets associated with this embosser.
        /// </summary>
        public int SolonoidCount
        {
            get;
            set;
        }

        /// <summary>
        /// public double SolonoidSpacing, distance between each steel jag pin in inches.
        /// </summary>
        public double SolonoidSpacing
        {
            get;
            set;
        }

        /// <summary>
        /// Embosser
        /// </summary>
        /// <param name="a_model_name"></param>
        /// <param name="a_max_form_width"></param>
        /// <param name="a_solonoid_count"></param>
        /// <param name="a_solonoid_spacing"></param>
        public Embosser(string a_model_name, double a_max_form_width, int a_solonoid_count, double a_solonoid_spacing)
        {
            Name = a_model_name;
            MaximumFormWidth = a_max_form_width;
            SolonoidCount = a_solonoid_count;
            SolonoidSpacing = a_solonoid_spacing;
        }

        /// <summary>
        /// Default constructor Embosser an empty class object.
        /// </summary>
        public Embosser()
        {
        }
    }

    /// <summary>
    /// class PrintHandler.
    /// </summary>
    public class PrintHandler
    {
        // Structure and API declarions:
        [StructLayoutAttribute(LayoutKind.Sequential)]
        public class DOCINFOA
        {
            /// <summary>
            /// LPStr marshals each field as an ANSI string, matching the "A" entry points used
            /// below. A null pOutputFile sends the job to the printer rather than to a file.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        #region External DLL Functions to support printing.

        //
        // Summary:
        //     Opens a printer or a print server for printing or administration.
        //
        // Parameters:
        //   szPrinter:
        //     The name of the printer or the print server to open.
        //
        //   hPrinter:
        //     Receives the printer handle.
        //
        //   pd:
        //     Pointer to a printer defaults structure whose members contain printer open parameters,
        //     or zero.
        //
        // Returns:
        //     Returns true if successful, or false otherwise. To get extended error information,
        //     use the Marshal.GetLastWin32Error method.
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", 
	             SetLastError=true, CharSet=CharSet.Ansi,
	             ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
        public static extern bool OpenPrinter(
            [MarshalAs(UnmanagedType.LPStr)] string szPrinter,
            out IntPtr hPrinter,
            IntPtr pd);

        //
        // Summary:
        //     Closes an open printer object or print server handle.
        //
        // Parameters:
        //   hPrinter:
        //     A handle to the printer or print server object to be closed.
        //
        // Returns:
        //     Returns true if successful, or false otherwise. To get extended error information,
        //     use the Marshal.GetLastWin32Error method.
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", 
	             SetLastError=true, ExactSpelling=true,
	             CallingConvention=CallingConvention.StdCall)]
        public static extern bool ClosePrinter(
            IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", 
	             SetLastError=true, CharSet=CharSet.Ansi,
	             ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
        /// <summary>
        /// Notifies the print spooler that a document is to be spooled for printing.
        /// </summary>
        /// <param name="hPrinter"></param>
        /// <param name="level"></param>
        /// <param name="di"></param>
        /// <returns></returns>
        public static extern bool StartDocPrinter(
            IntPtr hPrinter,
            Int32 level,
            [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        /// <summary>
        /// Ends a print job.
        /// </summary>
        /// <param name="hPrinter"></param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", 
	             SetLastError=true, ExactSpelling=true,
	             CallingConvention=CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(
            IntPtr hPrinter);

        /// <summary>
        /// Notifies the spooler that the application is beginning a new page.
        /// </summary>
        /// <param name="hPrinter"></param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", 
	             SetLastError=true, ExactSpelling=true,
	             CallingConvention=CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(
            IntPtr hPrinter);

        /// <summary>
        /// EndPagePrinter notifies the spooler that the application is ending the current page.
        /// </summary>
        /// <param name="hPrinter"></param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", 
	             SetLastError=true, ExactSpelling=true,
	             CallingConvention=CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(
            IntPtr hPrinter);

        /// <summary>
        /// WritePrinter copies data to the current print job.
        /// </summary>
        /// <param name="hPrinter"></param>
        /// <param name="pBytes"></param>
        /// <param name="dwCount"></param>
        /// <param name="dwWritten"></param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", 
	             SetLastError=true, ExactSpelling=true,
	             CallingConvention=CallingConvention.StdCall)]
        public static extern bool WritePrinter(
            IntPtr hPrinter,
            IntPtr pBytes,
            Int32 dwCount,
            out Int32 dwWritten);

        /// <summary>
        /// ReadPrinter requests data from the current print job.
        ///   Return false on error.
        /// </summary>
        /// <param name="hPrinter">A handle to a printer or the printer server.</param>
        /// <param name="pBuffer">Buffer receiving the data.</param>
        /// <param name="dwCount">Maximum number of bytes to read.</param>
        /// <param name="dwRead">Number of bytes transferred.</param>
        /// <returns></returns>
        [DllImport("winspool.Drv", EntryPoint = "ReadPrinter",
              SetLastError = true, ExactSpelling = true,
              CallingConvention = CallingConvention.StdCall)]
        public static extern bool ReadPrinter(
            IntPtr hPrinter,
            [Out] byte[] pBuffer,
            Int32 dwCount,
            out Int32 dwRead);

        /// <summary>
        /// SendBytesToPrinter send ascii string to printer.
        ///   Return TRUE on success, FALSE on failure.
        /// </summary>
        /// <param name="szPrinterName">Unique printer identifier: local LPT, network path and other supported addressing.</param>
        /// <param name="pBytes">Bytes of generated ascii text.</param>
        /// <param name="dwCount">Number of bytes used.</param>
        /// <param name="pdfilename">Document name.</param>
        /// <returns></returns>
        public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount, string pdfilename)
        {
            Int32 dwWritten = 0;
            IntPtr hPrinter = new IntPtr(0);
            PrintHandler.DOCINFOA di = new PrintHandler.DOCINFOA();
            bool bSuccess = false;

            // Document label.
            di.pDocName = pdfilename;
            // The "RAW" data type tells the spooler to pass the bytes to the device unchanged,
            // without driver rendering. The embosser therefore receives its control codes exactly
            // as written.
            di.pDataType = "RAW";

            // Is the printer available through Windows?
            if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // Notify the printer: Begins Document.
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    // Notify the printer: Begins Page.
                    if (StartPagePrinter(hPrinter))
                    {
                        // Writes bytes to the printer.
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);

                        // Notify the printer: End of the Page.
                        EndPagePrinter(hPrinter);
                    }
                    // Notify the printer: End of the Document.
                    EndDocPrinter(hPrinter);
                }
                // Close the printer.
                ClosePrinter(hPrinter);
            }

            // If Windows refused, use a fallback to find out why.
            if (bSuccess == false)
            {
                Int32 dwError = Marshal.GetLastWin32Error();
            }
            return bSuccess;
        }

        // SendFileToPrinter()
        // When the function is given a printer name and a file name,
        // the function sends the bytes of the file to the print queue.
        // Returns true on success, false on failure.
        /// <summary>
        /// SendFileToPrinter Reads a file by stream and forwards the output.
        /// </summary>
        /// <param name="szPrinterName"></param>
        /// <param name="szFileName"></param>
        /// <returns></returns>
        public static bool SendFileToPrinter(string szPrinterName, string szFileName)
        {
            bool success = false; // ASSUME REFUSAL
            IntPtr pUnmanagedBytes = new IntPtr(0);

            // Open the file. // Fill a byte array with bytes from the file.
            FileStream fs = new FileStream(szFileName, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            Byte[] bytes = new Byte[fs.Length];
            // Convert.ToInt32 throws OverflowException for files longer than int.MaxValue bytes.
            // The unmanaged call takes a 32-bit count.
            int nLength = Convert.ToInt32(fs.Length);
            bytes = br.ReadBytes(nLength);

            // The spooler needs an unmanaged buffer. This memory is released with FreeCoTaskMem
            // once the send returns.
            pUnmanagedBytes = Marshal.AllocCoTaskMem(nLength);
            Marshal.Copy(bytes, 0, pUnmanagedBytes, nLength);

            success = SendBytesToPrinter(szPrinterName, pUnmanagedBytes, nLength, szFileName);

            Marshal.FreeCoTaskMem(pUnmanagedBytes);
            // Close the file.
            br.Close();

            return success;
        }

        // When the function is given a string and a printer name,
        //   the function sends the string to the printer as raw bytes:
        /// <summary>
        /// Converts a string to bytes and then forwards it for printing.
        ///   This is the primary method used along with Encode.
        /// </summary>
        /// <param name="szPrinterName"></param>
        /// <param name="szString"></param>
        /// <returns>true on success, false on failure. </returns>
        public static bool SendStringToPrinter(string szPrinterName, string szString, string pdfilename)
        {
            IntPtr pBytes;
            // The count is the number of bytes the string takes in the ANSI code page, which
            // StringToCoTaskMemAnsi converts it to.
            Int32 dwCount = Encoding.Default.GetByteCount(szString);

            // How many characters are in the string?
            // Assume that the printer is expecting ANSI text, 
            //   and then convert the string to ANSI text.
            pBytes = Marshal.StringToCoTaskMemAnsi(szString);

            // Send the converted ANSI string to the printer.
            bool success = SendBytesToPrinter(szPrinterName, pBytes, dwCount, pdfilename);
            Marshal.FreeCoTaskMem(pBytes);

            return success;
        }

       /// <summary>
        /// ReadBytesFromPrinter requests data from the printer.
       /// </summary>
       /// <param name="a_printerName"></param>
       /// <param name="a_buffer"></param>
       /// <returns></returns>
        public static bool ReadBytesFromPrinter(string a_printerName, out byte[] a_buffer)
        {
            Int32 nReadCount = 0;
            IntPtr hPrinter = new IntPtr(0);
            PrintHandler.DOCINFOA di = new PrintHandler.DOCINFOA();
            bool bSuccess = false;
            // A fresh 1024-byte buffer is assigned before any spooler call. Callers always receive
            // a non-null array, even when opening the printer fails; after a read it holds just the
            // bytes read.
            a_buffer = new byte[1024];

            // Document label.
            di.pDocName = "EmbosserSetUpControlCodes";
            di.pDataType = "RAW";

            // Is the printer available through Windows?
            if (OpenPrinter(a_printerName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // Notify the printer: Begins Document.
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    bSuccess = PrintHandler.ReadPrinter(hPrinter, a_buffer, a_buffer.Length, out nReadCount);
                    Array.Resize(ref a_buffer, nReadCount);

                    // Notify the printer: End of the Document.
                    EndDocPrinter(hPrinter);
                }
                // Close the printer.
                ClosePrinter(hPrinter);
            }

            // If Windows refused, use a fallback to find out why.
            if (bSuccess == false)
            {
                Int32 dwError = Marshal.GetLastWin32Error();
            }
            return bSuccess;
        }
        #endregion External DLL Functions to support printing.

        /// <summary>
        /// Encode converts the bit map into printer formated bytes.
        ///   Returns the number of bytes generated. 
        /// </summary>
        /// <param name="a_dot_data"></param>
        /// <param name="a_height_data"></param>
        public static float Encode(bool[,] a_dot_data, float[,] a_height_data)
        {
            // encode the dot pattern saved in an array to printer format.
            // Parameter dot_data an array of dot patterns to convert.
            // Parameter height_data on embossed height map.
            StringBuilder outp = new StringBuilder();

            int indxj;
            bool blank;
            int indxk;
            // Each column (the second dimension) is encoded on its own. The first dimension runs
            // along the solenoid line within that column.
            for (indxj = 0; indxj <= a_dot_data.GetUpperBound(1); indxj++)
            {
                // check for emptiness.
                blank = true;
                for (indxk = 0; indxk <= a_dot_data.GetUpperBound(0); indxk++)
                {
                    if (a_dot_data[indxk, indxj]) blank = false;
                }

                // An empty column costs a single "0" bit. A column with any raised dot starts with
                // a "1" flag bit, followed by its run codes.
                if (blank)
                    outp.Append("0");
                else
                {
                    outp.Append("1");
                    // No step here: the run and gap loops below leave indxk on the next run, so
                    // each run gets its own code.
                    for (indxk = 0; indxk <= a_dot_data.GetUpperBound(0); )
                    {
                        if (a_dot_data[indxk, indxj])
                        {
                            // turn the solonoid on.
                            for (; indxk <= a_dot_data.GetUpperBound(0) && a_dot_data[indxk, indxj]; indxk++) ;
                            outp.Append(new string('1', 15));
                        }

                        // The gap after a run is skipped in the same way. Each pass of the outer
                        // loop always ends with a fixed 10 "0" bits, however long the gap is.
                        while (indxk <= a_dot_data.GetUpperBound(0) && !a_dot_data[indxk, indxj])
                            indxk++;
                        // turn the solonoid off.
                        outp.Append(new string('0', 10));
                    }
                }
            }

            // The result is the encoded length in bits divided by eight, kept as a float so
            // partial bytes show. A blank column adds one bit; a column holding one run of dots
            // adds 1 + 15 + 10 = 26 bits. Two such columns and one blank column give 26 + 26 + 1 =
            // 53 bits, so the method returns 6.625.
            float byte_count = outp.Length;
            byte_count /= 8;
            return byte_count;
        }
    }

    /// <summary>
    /// class Installed Units
    /// </summary>
    [Serializable()]
    public class InstalledUnit
    {
        /// <summary>
        /// public string DisplayName
        /// </summary>
        public string DisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// public string DevicePath
        /// </summary>
        public string DevicePath
        {
            get;
            set;
        }

        /// <summary>
        /// public bool IsDefault
        /// </summary>
        public bool IsDefault
        {
            get;
            set;
        }

        /// <summary>
        /// InstalledUnit
        /// </summary>
        /// <param name="a_display_name"></param>
        /// <param name="a_device_path"></param>
        /// <param name="a_is_default"></param>
        public InstalledUnit(string a_display_name, string a_device_path, bool a_is_default)
        {
            DisplayName = a_display_name;
            DevicePath = a_device_path;
            IsDefault = a_is_default;
        }

        /// <summary>
        /// Default constructor InstalledUnit an empty class object.
        /// </summary>
        public InstalledUnit()
        {
        }
    }
}
