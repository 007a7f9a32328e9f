/*
 * Drives the screening form. On load it restores the four class ratings and the pupil rows from
 * two binary files in the working directory, binds them to the window and the pupil grid, and on
 * close writes both files back in the same field order. The count button turns the class ratings
 * into three class scores and each pupil's two ratings into a personal score. It shows these in a
 * modal Results window and then offers to export them as a CSV file. SchoolVM and PupilRowVM raise
 * change notifications, so bound controls refresh when their values are set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DistScreening
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Both view models are created again in Window_Loaded, so these first instances only
        /// matter before the window has loaded.
        /// </summary>
        PupilsVM _vmPupils = new PupilsVM();
        SchoolVM _vmSchool = new SchoolVM();

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            #region load

            _vmSchool = new SchoolVM();
            // The class file holds four Int32 values in the order Socio, Support, TimeMgmt,
            // Cognitive, and that order must match the write order in Window_Closing.
            if (File.Exists("classHistory.txt"))
            {
                using (var fs = File.OpenRead("classHistory.txt"))
                using (var reader = new BinaryReader(fs))
                {
                    try
                    {
                        var schoolData = new List<int>();
                        for (int i = 0; i < 4; i++)
                        {
                            schoolData.Add(reader.ReadInt32());
                        }
                        // The properties are assigned only after all four reads succeed. A short
                        // or damaged file therefore ends in the empty catch, and the defaults of 3
                        // stay.
                        _vmSchool.Socio = schoolData[0];
                        _vmSchool.Support = schoolData[1];
                        _vmSchool.TimeMgmt = schoolData[2];
                        _vmSchool.Cognitive = schoolData[3];
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            this.DataContext = _vmSchool;

            _vmPupils = new PupilsVM();
            if (File.Exists("pupilsHistory.txt"))
            {
                using (var fs = File.OpenRead("pupilsHistory.txt"))
                using (var reader = new BinaryReader(fs))
                {
                    try
                    {
                        var pupilsData = new List<Tuple<string, int, int>>();
                        // The pupil file starts with an Int32 row count. Each row follows as a
                        // length-prefixed string and two Int32 values, matching what
                        // Window_Closing writes.
                        var count = reader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            pupilsData.Add(new Tuple<string, int, int>(reader.ReadString(), reader.ReadInt32(), reader.ReadInt32()));
                        }
                        // Rows are added only after the whole file has been read, so any read
                        // failure leaves the collection empty rather than partly filled.
                        pupilsData.ForEach(row => _vmPupils.Rows.Add(new PupilRowVM { Identifikace = row.Item1, Soukromi = row.Item2, Prokrastinace = row.Item3 }));
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            // An empty collection, whether from a missing, empty or unreadable file, is replaced
            // by two sample rows, so the grid always has rows after loading.
            if (_vmPupils.Rows.Count == 0)
            {
                _vmPupils.Rows.Add(new PupilRowVM { Identifikace = "A", Soukromi = 1, Prokrastinace = 2 });
                _vmPupils.Rows.Add(new PupilRowVM { Identifikace = "B", Soukromi = 3, Prokrastinace = 4 });
            }
            dataGridPupils.DataContext = _vmPupils;
            #endregion
            this.rtbTop.Text = Properties.Resources.TopRTF;
        }

        /// <summary>
        /// Scores use whatever values are bound at the moment of the click. Each term subtracts a
        /// reference value from a rating and weights it, so a rating equal to its reference adds
        /// nothing.
        /// </summary>
        private void btnCount_Click(object sender, RoutedEventArgs e)
        {
            var indSocio = _vmSchool.Socio;
            var indSupport = _vmSchool.Support;
            var indTimeMgmt = _vmSchool.TimeMgmt;
            var indCognitive = _vmSchool.Cognitive;

            var skoreAktivniUceni = (indSocio - 3.1f) * 0.807f + (indTimeMgmt - 3.2f) * 0.298f;
            var skoreSyncAsync = (indCognitive - 3.4f) * 1.043f + (indSocio - 3.1f) * 2.599f + (indSupport - 3.2f) * -0.431f + (indTimeMgmt - 4) * 0.388f;
            // With all four class ratings at the default 3, the scores come out as about -0.140
            // for active learning, -0.979 for sync/async and -0.857 for the class. In the last one
            // only TimeMgmt contributes, because its reference is 4.
            var skoreSkola = (indSocio - 3) * 3.633f + (indSupport - 3) * 0.728f + (indTimeMgmt - 4) * 0.857f;

            foreach (var pupil in _vmPupils.Rows)
            {
                // Setting Skore also refreshes the row's brush and text. Example: Soukromi 1 and
                // Prokrastinace 2 give (1-3)*0.805 + (2-3)*-0.486 = -1.124, which is below -1, so
                // the row turns red. A new row with both ratings at 3 scores 0 and is green.
                pupil.Skore = (pupil.Soukromi - 3) * 0.805f + (pupil.Prokrastinace - 3) * -0.486f;
            }

            #region otevření okna s výsledky
            // The pupil collection itself is passed on, so the results grid shows the same rows
            // with their newly set scores.
            var res = new ResultsVM
            {
                Pupils = _vmPupils,
                HodnoceniSkoly = skoreSkola,
                HodnoceniAktivniUceni = skoreAktivniUceni,
                HodnoceniSyncAsync = skoreSyncAsync
            };
            var resultWindow = new Results(res);
            // ShowDialog blocks until the results window closes, so the export question appears
            // only after that.
            resultWindow.ShowDialog();
            #endregion
            #region otevření csv souboru - export
            if (MessageBox.Show("Chcete výsledky exportovat do tabulkového editoru (Excel apod.)?","Export",MessageBoxButton.YesNo) ==  MessageBoxResult.Yes)
            {
                var result = new ResultClass();
                // Each pupil becomes one record of identifier, score and verdict text, in grid
                // order.
                _vmPupils.Rows.ToList().ForEach(r => result.Res.Add(new Tuple<string, float, string>(r.Identifikace, r.Skore, r.ResultText)));
                // Two placeholder rows separate the pupil records from the three class summary
                // rows below them.
                result.Res.Add(new Tuple<string, float, string>("---", 0, "---"));
                result.Res.Add(new Tuple<string, float, string>("---", 0, "---"));
                result.Res.Add(new Tuple<string, float, string>("Hodnocení třídy, ohrožení distanční výukou:",skoreSkola,res.HodnoceniSkolyText));
                result.Res.Add(new Tuple<string, float, string>("Hodnocení třídy, zařazení aktivních metod:", skoreAktivniUceni,res.HodnoceniAktivniUceniText));
                result.Res.Add(new Tuple<string, float, string>("Hodnocení třídy, synchronní x asynchronní:", skoreSyncAsync,res.HodnoceniSyncAsyncText));

                var tempPath = System.IO.Path.GetTempFileName() + ".csv";
                // UTF-8 keeps the Czech characters in labels and texts. The invariant culture
                // makes scores use a dot as the decimal separator.
                using (StreamWriter writer = new StreamWriter(tempPath, false, Encoding.UTF8))
                using (CsvHelper.CsvWriter csv = new CsvHelper.CsvWriter(writer,System.Globalization.CultureInfo.InvariantCulture, false))
                {
                    csv.WriteHeader<ResultClass>();
                    csv.NextRecord();
                    foreach (var row in result.Res)
                    {
                        csv.WriteRecord(row);
                        csv.NextRecord();
                    }
                }
                // Both writers have been disposed by this point, so the file is complete when its
                // path is passed to Process.Start to open it.
                System.Diagnostics.Process.Start(tempPath);
            } 
            #endregion
        }

        /// <summary>
        /// Both files are overwritten on every close, in the layouts Window_Loaded reads. The field
        /// order here must stay in step with those reads.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            #region save

            using (var fs = File.Create("pupilsHistory.txt"))
            using (var writer = new BinaryWriter(fs))
            {
                writer.Write(_vmPupils.Rows.Count);
                foreach (var pupil in _vmPupils.Rows)
                {
                    // BinaryWriter cannot write a null string, so a row without an identifier is
                    // saved as empty text and reloads as an empty string.
                    writer.Write(pupil.Identifikace ?? string.Empty);
                    writer.Write(pupil.Soukromi);
                    writer.Write(pupil.Prokrastinace);
                }
            }

            using (var fs = File.Create("classHistory.txt"))
            using (var writer = new BinaryWriter(fs))
            {
                writer.Write(_vmSchool.Socio);
                writer.Write(_vmSchool.Support);
                writer.Write(_vmSchool.TimeMgmt);
                writer.Write(_vmSchool.Cognitive);
            }
            #endregion
        }

        /// <summary>
        /// Inserts a blank row directly after the selected pupil, with both ratings at 3 and no
        /// identifier. With no selection nothing happens.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var row = dataGridPupils.SelectedItem as PupilRowVM;
            if (row != null)
            {
                _vmPupils.Rows.Insert(_vmPupils.Rows.IndexOf(row)+1,new PupilRowVM());
            }
        }
    }

    /// <summary>
    /// Holds the class-level ratings bound to the main window. Each starts at 3 and, through
    /// SetField, raises PropertyChanged only when its value actually changes.
    /// </summary>
    public class SchoolVM : INotifyPropertyChanged
    {
        private int socio = 3;
        public int Socio { get => socio; set => SetField(ref socio, value, nameof(Socio)); }

        private int support = 3;
        public int Support { get => support; set => SetField(ref support, value, nameof(Support)); }

        private int timeMgmt = 3;
        public int TimeMgmt { get => timeMgmt; set => SetField(ref timeMgmt, value, nameof(TimeMgmt)); }

        private int cognitive = 3;
        public int Cognitive { get => cognitive; set => SetField(ref cognitive, value, nameof(Cognitive)); }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the new value equals the current one.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }


    public class PupilsVM // viewmodel pro tabulku studentů
    {
        public PupilsVM()
        {
            Rows = new System.Collections.ObjectModel.ObservableCollection<PupilRowVM>();
        }

        public System.Collections.ObjectModel.ObservableCollection<PupilRowVM> Rows { get; }
    }

    /// <summary>
    /// Represents one pupil in the grid. Only Skore raises change notifications; Identifikace and
    /// the two ratings are plain properties that the grid edits directly.
    /// </summary>
    public class PupilRowVM : INotifyPropertyChanged
    {
        public PupilRowVM()
        {
            Soukromi = 3;
            Prokrastinace = 3;
        }
        public string Identifikace { get; set; }
        public int Soukromi { get; set; }
        public int Prokrastinace { get; set; }
        private float skore;

        /// <summary>
        /// The setter always announces Pozadi and ResultText, because both are derived from the
        /// score and have no fields of their own.
        /// </summary>
        public float Skore { get => skore; set { SetField(ref skore, value, nameof(Skore)); OnPropertyChanged(nameof(Pozadi)); OnPropertyChanged(nameof(ResultText)); } }
        public Brush Pozadi
        {
            get
            {
                // Bands are: below -1 red, from -1 up to but not including 0 orange, and 0 and
                // above green. ResultText uses the same bands.
                if (Skore < -1) return Brushes.Red;
                else if (Skore >= -1 && skore < 0) return Brushes.Orange;
                return Brushes.Green;
            }
        } // barva pozadí dle hodnocení
        public string ResultText
        {
            get
            {
                if (Skore < -1) return "Je výrazně ohrožen(a) neefektivitou distanční výuky, doporučujeme intenzivně sledovat a případně intervenovat";
                else if (Skore >= -1 && skore < 0) return "Je do jisté míry ohrožen(a) neefektivitou distanční výuky, doporučujeme věnovat zvýšenou poroznost";
                else return "Není významně ohrožen(a) neefektivitou distanční výuky";
            }
        } // textový popis výsledku



        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Each tuple holds an identifier or label, a score and a text. The class summary rows are
    /// added after the pupil rows.
    /// </summary>
    public class ResultClass // result data model for export to CSV
    {
        public List<Tuple<string,float,string>> Res = new List<Tuple<string,float,string>>();
    }
}
