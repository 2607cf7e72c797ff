/*
 * Builds a preview of the column names that the main window's current import session would
 * produce, without loading any data into the grid. A background worker reads only the first record
 * of the session's Excel sheet, text file or CSV file. It binds an empty DataTable whose columns
 * are either that record's cleaned values, with number suffixes for repeats, or a prefix plus a
 * 1-based position, depending on the main window's options. Each text or CSV branch disposes the
 * session's parser and replaces it with a fresh one, so later readers start at the top of the
 * file.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using Microsoft.VisualBasic.FileIO;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Threading;

namespace Trade_Lanlerix_VPN
{
    /// <summary>
    /// Interaction logic for ColumnPreviewWindow.xaml
    /// </summary>
    public partial class ColumnPreviewWindow : Window
    {
        #region //Fields

        AutoUpdater.AutoUpdater thisUpdater = null;
        /// <summary>
        /// Source of every option read here and of CurrentSession, whose file connections the
        /// worker reads and replaces.
        /// </summary>
        public MainWindow thisMainWindow = null;
        BackgroundWorker bgWorker;

        #endregion

        #region  //Constructor

        /// <summary>
        /// Expects a MainWindow whose CurrentSession already holds an open connection or parser for
        /// its FileType; Owner must also be set before showing, because closing activates it.
        /// </summary>
        public ColumnPreviewWindow(MainWindow thisMainWindow)
        {

            //Correct Controler Initialization Order

            InitializeComponent();

            //Send Data to Preview Window

            this.thisMainWindow = thisMainWindow;

            //Closing Event

            this.Closing += delegate(object sender, CancelEventArgs args)
              {
                  this.Owner.Activate();
              };

            //Bind Columns

            DataTable bindDt = new DataTable();
            // Placeholder header that stays visible until a branch binds real columns; if every
            // branch fails, it remains.
            bindDt.Columns.Add("Loading Information.....");
            FilePreviewColumns.ItemsSource = bindDt.DefaultView;

            //Load File Columns

            this.bgWorker = new BackgroundWorker();

            // what to do in the background thread

            this.bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);

            // No completion handler is attached, so the preview reaches the grid only through the
            // dispatcher calls inside DoWork.
            this.bgWorker.RunWorkerAsync();//Starting the thread
        }

        #endregion

        #region  //Event Handlers

        /// <summary>
        /// Load Columns
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eArgs"></param>

        private void bgWorker_DoWork(object sender, DoWorkEventArgs eArgs)
        {
            //Fill Columns 
         
            try
            {
                //Option for File Header

                if (this.thisMainWindow.GetOptionForUseFileHeaderAsColumnNames == true)
                {
                    // The three FileType checks are separate ifs, but FileType holds one value, so
                    // at most one branch runs per option.
                    if (this.thisMainWindow.CurrentSession.FileType == MainWindow.TransferSession.FileConnectionType.Excel)
                    {
                        try
                        {
                            string strSheetName = "";
                            // Asking the provider for the Tables schema lists the workbook's
                            // sheets; the first row it returns is treated as the sheet to preview.
                            DataTable sheets =
                            this.thisMainWindow.CurrentSession.FileConnectionExcel.
                                GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                            if ((sheets == null) || (sheets.Rows.Count < 1))
                            {
                                throw new Exception(
                                    "Error: Could not determine the name of the first sheet worksheet");
                            }

                            strSheetName = sheets.Rows[0]["TABLE_NAME"].ToString();


                            // The sheet name is wrapped in brackets, and any ] is doubled so it
                            // cannot close the bracket early; for example, Q1]x$ becomes [Q1]]x$].
                            // The adapter is built from the session connection's string rather
                            // than the connection object.
                            OleDbDataAdapter adapter = new OleDbDataAdapter("Select * FROM [" + strSheetName.Replace("]", "]]") + "]", this.thisMainWindow.CurrentSession.FileConnectionExcel.ConnectionString);
                            DataSet ds = new DataSet();
                            // Fill loads the whole sheet, even though only its first row is used
                            // below.
                            adapter.Fill(ds);
                            adapter.Dispose();
                            DataTable bindDt = new DataTable();
                            //Read Headers

                            List<MainWindow.ColumnName>  dupColumnName = new List<MainWindow.ColumnName>();

                            // The break at the end of the body means only the first DataRow is
                            // read; an empty sheet leaves bindDt with no columns.
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                for (int i = 0; i < row.ItemArray.Length; i++)
                                {
                                    //Check for Duplicate Name and Update

                                    List<MainWindow.ColumnName> sameNameColumns = dupColumnName.FindAll(column => column.NameCol == row.ItemArray[i].ToString().Trim().Replace(Environment.NewLine, "").Replace(" ", ""));
                                    // Each cell is trimmed, and newlines and all spaces are
                                    // removed, so " Unit Price " becomes UnitPrice. A repeat gets
                                    // the highest index seen so far for that name plus one: Qty,
                                    // Qty, Qty becomes Qty, Qty1, Qty2. If a generated name equals
                                    // a name already added, Columns.Add throws, the catch below
                                    // swallows it, and the placeholder stays.
                                    if (sameNameColumns.Count > 0)
                                    {
                                        int index = sameNameColumns.Max(x => x.IdxCol);
                                        index += 1;
                                        dupColumnName.Add(new MainWindow.ColumnName(row.ItemArray[i].ToString().Trim().Replace(Environment.NewLine, "").Replace(" ", ""), index));
                                        bindDt.Columns.Add(row.ItemArray[i].ToString().Trim().Replace(Environment.NewLine, "").Replace(" ", "") + index);
                                    }
                                    else
                                    { 
                                        dupColumnName.Add(new MainWindow.ColumnName(row.ItemArray[i].ToString().Trim().Replace(Environment.NewLine, "").Replace(" ", ""), 0));
                                        bindDt.Columns.Add(row.ItemArray[i].ToString().Trim().Replace(Environment.NewLine, "").Replace(" ", ""));
                                    }
                                }
                                // Stops after the first row, so that row alone supplies the column
                                // names.
                                break;
                            }
                         

                            // ItemsSource belongs to the UI thread; binding the empty table's
                            // DefaultView shows only the column headers.
                            FilePreviewColumns.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
                             delegate()
                             {
                                 FilePreviewColumns.ItemsSource = bindDt.DefaultView;
                             }));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (this.thisMainWindow.CurrentSession.FileType == MainWindow.TransferSession.FileConnectionType.Text)
                    {
                        try
                        {


                            //using
                            using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = this.thisMainWindow.CurrentSession.FileConnectionTxt)
                            {

                                //Set
                                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                                // The delimiter and field type must be set before ReadFields, or
                                // the parser cannot split the line.
                                parser.SetDelimiters(new string[] { this.thisMainWindow.GetOptionForDelimiter });


                                //Create Data Table
                                DataTable bindDt = new DataTable();


                                //HasFieldsEnclosedInQuotes
                                parser.HasFieldsEnclosedInQuotes = this.thisMainWindow.GetOptionForHasFieldsEnclosedInQuotes;
                                // Tracks every name added so far, so repeats can be given number
                                // suffixes as in the Excel branch.
                                List<MainWindow.ColumnName> dupColumnName = new List<MainWindow.ColumnName>(); 
                                // Only one ReadFields call happens because of the break; an empty
                                // file skips the loop and binds a table with no columns.
                                while (!parser.EndOfData)
                                {

                                    //Read
                                    string[] fields = parser.ReadFields();
                                    foreach (string field in fields)
                                    {
                                        // The same cleaning and suffix rule as in the Excel
                                        // branch: spaces and newlines are dropped, and the second
                                        // Qty becomes Qty1.
                                        List<MainWindow.ColumnName> sameNameColumns = dupColumnName.FindAll(column => column.NameCol == field.Trim().Replace(Environment.NewLine, "").Replace(" ", ""));
                                        if (sameNameColumns.Count > 0)
                                        {
                                            int index = sameNameColumns.Max(x => x.IdxCol);
                                            index += 1;
                                            dupColumnName.Add(new MainWindow.ColumnName(field.Trim().Replace(Environment.NewLine, "").Replace(" ", ""), index));
                                            bindDt.Columns.Add(field.Trim().Replace(Environment.NewLine, "").Replace(" ", "") + index);
                                        }
                                        else
                                        { 
                                            dupColumnName.Add(new MainWindow.ColumnName(field.Trim().Replace(Environment.NewLine, "").Replace(" ", ""), 0));
                                            bindDt.Columns.Add(field.Trim().Replace(Environment.NewLine, "").Replace(" ", ""));
                                        }
                                    }
                                    // Leaves after the first record; nothing else from the file is
                                    // read.
                                    break;
                                }
                                FilePreviewColumns.Dispatcher.Invoke(
                                    DispatcherPriority.Normal,
                                    new Action(
                                        delegate()
                                        {
                                            FilePreviewColumns.ItemsSource = bindDt.DefaultView;
                                        }
                                    )
                                );

                                // The using block disposes the local parser when it ends, and by
                                // then the session already holds this new parser positioned at the
                                // start of the file. The prefix branch below, and any later
                                // reader, therefore does not continue from a consumed reader.
                                this.thisMainWindow.CurrentSession.FileConnectionTxt = new TextFieldParser(this.thisMainWindow.CurrentSession.strFileName);
                            }

                        }
                        catch (Exception)
                        {
                            try
                            {
                                // Reached on any failure, including a null session parser that
                                // makes the first property set throw, so the session still ends up
                                // with a fresh parser.
                                this.thisMainWindow.CurrentSession.FileConnectionTxt = new TextFieldParser(this.thisMainWindow.CurrentSession.strFileName);
                            }
                            catch (Exception)
                            {
                                // If the file cannot be reopened, for example because it is gone,
                                // the session's text parser is cleared to null.
                                this.thisMainWindow.CurrentSession.FileConnectionTxt = null;
                            }
                        }
                    }
                    // Follows the same steps as the text branch, but reads and replaces the
                    // session's CSV parser instead.
                    if (this.thisMainWindow.CurrentSession.FileType == MainWindow.TransferSession.FileConnectionType.Csv)
                    {
                        try
                        {
                            //using
                            using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = this.thisMainWindow.CurrentSession.FileConnectionCsv)
                            { 
                                //Set
                                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                                // The user's delimiter is applied to the CSV parser as well, so a
                                // file named .csv can still use another separator.
                                parser.SetDelimiters(new string[] { this.thisMainWindow.GetOptionForDelimiter });

                                //Create Data Table
                                DataTable bindDt = new DataTable();


                                //HasFieldsEnclosedInQuotes
                                parser.HasFieldsEnclosedInQuotes = this.thisMainWindow.GetOptionForHasFieldsEnclosedInQuotes;
                                // Name and index pairs used to number repeated CSV headers, as in
                                // the other branches.
                                List<MainWindow.ColumnName> dupColumnName = new List<MainWindow.ColumnName>(); 
                                while (!parser.EndOfData)
                                {
                                    //Read
                                    string[] fields = parser.ReadFields();
                                    foreach (string field in fields)
                                    {
                                        List<MainWindow.ColumnName> sameNameColumns = dupColumnName.FindAll(column => column.NameCol == field.Trim().Replace(Environment.NewLine, "").Replace(" ", ""));
                                        // An existing entry for this cleaned name means it is a
                                        // repeat, and it gets the next free suffix.
                                        if (sameNameColumns.Count > 0)
                                        {
                                            int index = sameNameColumns.Max(x => x.IdxCol);
                                            index += 1;
                                            dupColumnName.Add(new MainWindow.ColumnName(field.Trim().Replace(Environment.NewLine, "").Replace(" ", ""), index));
                                            bindDt.Columns.Add(field.Trim().Replace(Environment.NewLine, "").Replace(" ", "") + index);
                                        }
                                        else
                                        { 
                                            dupColumnName.Add(new MainWindow.ColumnName(field.Trim().Replace(Environment.NewLine, "").Replace(" ", ""), 0));
                                            bindDt.Columns.Add(field.Trim().Replace(Environment.NewLine, "").Replace(" ", ""));
                                        }
                                    }
                                    // Only the first record is used as the header source.
                                    break;
                                }


                                FilePreviewColumns.Dispatcher.Invoke(
                                    DispatcherPriority.Normal,
                                    new Action(
                                        delegate()
                                        {
                                            FilePreviewColumns.ItemsSource = bindDt.DefaultView;
                                        }
                                    )
                                );

                                // Swaps in an unread parser before the using block disposes the
                                // consumed one.
                                this.thisMainWindow.CurrentSession.FileConnectionCsv = new TextFieldParser(this.thisMainWindow.CurrentSession.strFileName);
                            }

                        }
                        catch (Exception)
                        {
                            try
                            {
                                // A fresh parser is created after any error, so the session is not
                                // left holding a disposed or half-read one.
                                this.thisMainWindow.CurrentSession.FileConnectionCsv = new TextFieldParser(this.thisMainWindow.CurrentSession.strFileName);
                            }
                            catch (Exception)
                            {
                                // The session's CSV parser is cleared if the file can no longer be
                                // opened.
                                this.thisMainWindow.CurrentSession.FileConnectionCsv = null;
                            }
                        }
                    }
                }
                //Option for Prefix
                if (this.thisMainWindow.GetOptionForUsePrefixAsColumnNames == true)
                {
                    // This option is checked independently of the header option; if both are on,
                    // this binding runs second and replaces the header names in the grid. It can
                    // reread the text and CSV files because the header branch already swapped in
                    // fresh parsers.
                    string strPrefix = this.thisMainWindow.GetOptionForColumnPrefix;
                    if (this.thisMainWindow.CurrentSession.FileType == MainWindow.TransferSession.FileConnectionType.Excel)
                    {
                        try
                        {
                            string strSheetName = "";
                            DataTable sheets =
                            this.thisMainWindow.CurrentSession.FileConnectionExcel.
                                GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                            if ((sheets == null) || (sheets.Rows.Count < 1))
                            {
                                throw new Exception(
                                    "Error: Could not determine the name of the first sheet worksheet");
                            }

                            // The first sheet in schema order is used, as in the header branch.
                            strSheetName = sheets.Rows[0]["TABLE_NAME"].ToString();


                            // The sheet name is bracket-quoted with ] doubled, as above, so names
                            // containing ] still form a valid query.
                            OleDbDataAdapter adapter = new OleDbDataAdapter("Select * FROM [" + strSheetName.Replace("]", "]]") + "]", this.thisMainWindow.CurrentSession.FileConnectionExcel.ConnectionString);
                            DataSet ds = new DataSet();
                            adapter.Fill(ds);
                            adapter.Dispose();
                            DataTable bindDt = new DataTable();
                            //Read Headers
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                // Only the cell count of the first row matters here; the values
                                // themselves are ignored.
                                for (int i = 0; i < row.ItemArray.Length; i++)
                                {
                                    // Names are the prefix plus a 1-based position, so prefix Col
                                    // with three cells gives Col1, Col2 and Col3.
                                    bindDt.Columns.Add(strPrefix + (i + 1));
                                }
                                break;
                            }


                            FilePreviewColumns.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
                             delegate()
                             {
                                 FilePreviewColumns.ItemsSource = bindDt.DefaultView;
                             }));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (this.thisMainWindow.CurrentSession.FileType == MainWindow.TransferSession.FileConnectionType.Text)
                    {
                        try
                        {


                            //using
                            using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = this.thisMainWindow.CurrentSession.FileConnectionTxt)
                            {

                                //Set
                                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                                // The delimiter must still be set correctly, since the field count
                                // of the first record decides how many prefixed columns appear.
                                parser.SetDelimiters(new string[] { this.thisMainWindow.GetOptionForDelimiter });


                                //Create Data Table
                                DataTable bindDt = new DataTable();


                                //HasFieldsEnclosedInQuotes
                                parser.HasFieldsEnclosedInQuotes = this.thisMainWindow.GetOptionForHasFieldsEnclosedInQuotes;
                                // An empty file skips the loop, and the grid gets a table with no
                                // columns.
                                while (!parser.EndOfData)
                                {

                                    //Read
                                    string[] fields = parser.ReadFields();
                                    // Numbering starts at 1 and rises once per field, independent
                                    // of the field text.
                                    int idx = 1;
                                    foreach (string field in fields)
                                    {
                                        bindDt.Columns.Add(strPrefix + idx);
                                        idx += 1;
                                    }
                                    break;
                                }
                                FilePreviewColumns.Dispatcher.Invoke(
                                    DispatcherPriority.Normal,
                                    new Action(
                                        delegate()
                                        {
                                            FilePreviewColumns.ItemsSource = bindDt.DefaultView;
                                        }
                                    )
                                );

                                // Leaves the session with an unread parser before the using block
                                // disposes this one.
                                this.thisMainWindow.CurrentSession.FileConnectionTxt = new TextFieldParser(this.thisMainWindow.CurrentSession.strFileName);
                            }

                        }
                        catch (Exception)
                        {
                            try
                            {
                                // Any failure still leaves the session with a freshly opened text
                                // parser.
                                this.thisMainWindow.CurrentSession.FileConnectionTxt = new TextFieldParser(this.thisMainWindow.CurrentSession.strFileName);
                            }
                            catch (Exception)
                            {
                                // Set to null when the file cannot be reopened.
                                this.thisMainWindow.CurrentSession.FileConnectionTxt = null;
                            }
                        }
                    }
                    // The CSV version of the prefix naming, using and then replacing the session's
                    // CSV parser.
                    if (this.thisMainWindow.CurrentSession.FileType == MainWindow.TransferSession.FileConnectionType.Csv)
                    {
                        try
                        {
                            //using
                            using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = this.thisMainWindow.CurrentSession.FileConnectionCsv)
                            {


                                //Set
                                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                                // The number of fields, and so the number of prefixed columns,
                                // depends on this delimiter and on the quote setting below.
                                parser.SetDelimiters(new string[] { this.thisMainWindow.GetOptionForDelimiter });


                                //Create Data Table
                                DataTable bindDt = new DataTable();


                                //HasFieldsEnclosedInQuotes
                                parser.HasFieldsEnclosedInQuotes = this.thisMainWindow.GetOptionForHasFieldsEnclosedInQuotes;
                                while (!parser.EndOfData)
                                {
                                    //Read
                                    string[] fields = parser.ReadFields();
                                    // Position counter for the prefix; a record of four fields
                                    // gives prefix1 through prefix4.
                                    int idx = 1;
                                    foreach (string field in fields)
                                    {
                                        bindDt.Columns.Add(strPrefix + idx);
                                        idx += 1;
                                    }
                                    break;
                                }
                                FilePreviewColumns.Dispatcher.Invoke(
                                    DispatcherPriority.Normal,
                                    new Action(
                                        delegate()
                                        {
                                            FilePreviewColumns.ItemsSource = bindDt.DefaultView;
                                        }
                                    )
                                );

                                // Gives the session a parser at the start of the file before this
                                // one is disposed.
                                this.thisMainWindow.CurrentSession.FileConnectionCsv = new TextFieldParser(this.thisMainWindow.CurrentSession.strFileName);
                            }

                        }
                        catch (Exception)
                        {
                            try
                            {
                                // Any error here still reopens the CSV file for the session.
                                this.thisMainWindow.CurrentSession.FileConnectionCsv = new TextFieldParser(this.thisMainWindow.CurrentSession.strFileName);
                            }
                            catch (Exception)
                            {
                                // Cleared when the file cannot be reopened.
                                this.thisMainWindow.CurrentSession.FileConnectionCsv = null;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

           
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
         
        }

        #endregion

        #region  //Menu

        private void opt_close_Click(object sender, RoutedEventArgs e)
        {
            // Closing raises the Closing handler, which gives focus back to the owning window.
            Close();
        }

        #endregion
    }
}
