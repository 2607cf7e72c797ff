/*
 * Lets the user open an Excel, CSV or text file through a dialog, opens it as a TransferSession
 * chosen by its extension, and lists each opened file's name, last write time, size and full path
 * in a grid. The option properties read the window's controls through the Dispatcher, so other
 * threads can read them too. Preview Columns needs a session that has already opened, so a file
 * must be opened successfully before the preview can be shown.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.OleDb;
using System.IO;
using System.Windows;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;

namespace Trade_Lanlerix_VPN
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window
    {
        #region //Fields

        /// <summary>
        /// Stays null until a file opens without error. It is replaced on each later successful
        /// open, and the preview button checks it first.
        /// </summary>
        public TransferSession CurrentSession = null;
        /// <summary>
        /// Bound to the grid in the constructor, so each Add in opt_open_Click shows up as a new
        /// row.
        /// </summary>
        private ObservableCollection<FileRegistry> fileRegistry = new ObservableCollection<FileRegistry>();

        #endregion

        #region  //Constructor

        public MainWindow()
        {
            // Must run before the grid is touched, because it creates the named controls such as
            // dgd_fileRegistry.
            InitializeComponent();

            //Bind File Registry
            this.dgd_fileRegistry.ItemsSource = this.fileRegistry;
        }

        #endregion

        #region ColumnName

        public class ColumnName
        {
            public string NameCol;
            public int IdxCol;

            public ColumnName(string NameCol, int IdxCol)
            {
                this.NameCol = NameCol;
                this.IdxCol = IdxCol;
            }
        }

        #endregion

        #region TransferSession

        /// <summary>
        /// Holds one opened source file. Only the connection field that matches FileType is set;
        /// the other two stay null.
        /// </summary>
        public class TransferSession
        {
            public enum FileConnectionType { Excel, Text, Csv }

            public FileConnectionType FileType;
            public string strFileName;
            public OleDbConnection FileConnectionExcel;
            public TextFieldParser FileConnectionTxt;
            public TextFieldParser FileConnectionCsv;

            /// <summary>
            /// Opens the file by its extension.
            /// </summary>
            public TransferSession(string strFileName)
            {
                this.strFileName = strFileName;
                // Lower-casing lets ".XLSX" match ".xlsx". Any extension other than .xls, .xlsx or
                // .csv, or none at all, is handled as Text.
                string strExtension = Path.GetExtension(strFileName).ToLowerInvariant();
                if (strExtension == ".xls" || strExtension == ".xlsx")
                {
                    //Header names come from the first row read, so HDR=NO
                    this.FileType = FileConnectionType.Excel;
                    this.FileConnectionExcel = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFileName + ";Extended Properties=\"Excel 12.0;HDR=NO;IMEX=1\"");
                    // Opening here means a missing provider or an unreadable file throws from the
                    // constructor. The caller then never assigns the session.
                    this.FileConnectionExcel.Open();
                }
                else if (strExtension == ".csv")
                {
                    this.FileType = FileConnectionType.Csv;
                    this.FileConnectionCsv = new TextFieldParser(strFileName);
                }
                else
                {
                    this.FileType = FileConnectionType.Text;
                    // The parser is created without delimiter settings. It throws if the file does
                    // not exist.
                    this.FileConnectionTxt = new TextFieldParser(strFileName);
                }
            }
        }

        #endregion

        #region Options

        public bool GetOptionForUseFileHeaderAsColumnNames
        {
            // Invoke runs the read on the UI thread and blocks the caller until it finishes.
            // Comparing to true turns an unset (null) state into false.
            get { return this.Dispatcher.Invoke(() => this.rdo_useFileHeader.IsChecked == true); }
        }

        public bool GetOptionForUsePrefixAsColumnNames
        {
            get { return this.Dispatcher.Invoke(() => this.rdo_usePrefix.IsChecked == true); }
        }

        public string GetOptionForColumnPrefix
        {
            get { return this.Dispatcher.Invoke(() => this.txt_columnPrefix.Text); }
        }

        public string GetOptionForDelimiter
        {
            get { return this.Dispatcher.Invoke(() => this.txt_delimiter.Text); }
        }

        public bool GetOptionForHasFieldsEnclosedInQuotes
        {
            get { return this.Dispatcher.Invoke(() => this.chk_hasFieldsEnclosedInQuotes.IsChecked == true); }
        }

        #endregion

        #region Menus

        private void opt_open_Click(object sender, RoutedEventArgs e)
        {
            //Choose File
            OpenFileDialog dlg = new OpenFileDialog();
            // Excel is the first filter, so it is the one selected when the dialog opens.
            dlg.Filter = "Excel Files (*.xls;*.xlsx)|*.xls;*.xlsx|Text Files (*.txt)|*.txt|CSV Files (*.csv)|*.csv";
            // ShowDialog returns a bool?. Cancel gives false, so the method returns without
            // changing anything.
            if (dlg.ShowDialog(this) != true)
                return;

            try
            {
                //Open Session
                this.CurrentSession = new TransferSession(dlg.FileName);

                //Register File
                FileInfo info = new FileInfo(dlg.FileName);
                // Registered only after the session opened. Opening the same file twice adds two
                // rows. The size is in bytes, and the time is formatted with the current culture.
                this.fileRegistry.Add(new FileRegistry(info.Name, info.LastWriteTime.ToString(), info.Length.ToString(), info.FullName));
            }
            catch (Exception ex)
            {
                // If the open fails, the previous session stays current and no row is added.
                MessageBox.Show(this, ex.Message, "Open", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void opt_exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void opt_quickStartGuide_Click(object sender, RoutedEventArgs e)
        {
            QuickStartGuideFTS guide = new QuickStartGuideFTS();
            guide.Owner = this;
            guide.Show();
        }

        private void opt_about_Click(object sender, RoutedEventArgs e)
        {
            AboutWindow about = new AboutWindow();
            about.Owner = this;
            about.Show();
        }

        #endregion

        #region Buttons

        private void btn_previewColumns_Click(object sender, RoutedEventArgs e)
        {
            //Needs an Opened File
            if (this.CurrentSession == null)
            {
                MessageBox.Show(this, "No file is opened. Open one with File > Open...", "Preview Columns", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            //Show Preview
            ColumnPreviewWindow preview = new ColumnPreviewWindow(this);
            preview.Owner = this;
            // Modal, so the main window is blocked until the preview closes.
            preview.ShowDialog();
        }

        #endregion
    }
}
