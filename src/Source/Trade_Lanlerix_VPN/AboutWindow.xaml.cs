/*
 * Shows the installed assembly version and, on a background worker, checks an update XML file at a
 * fixed URI. If that file exists, its version and description are filled in, and the update button
 * and menu item are enabled only when the remote version is newer than the installed one. Any
 * failure, or a missing file, goes to ConfigureToNoUpdateInformationIsAvailable, which writes
 * placeholder text on the UI thread. The window implements IAutoUpdater itself, so the updater
 * built in the worker reads the name, ID, assembly, icon and XML location from this window's own
 * properties.
 */
using System;
using System.Windows;
using System.ComponentModel;
using AutoUpdater;



namespace Trade_Lanlerix_VPN
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>

    public partial class AboutWindow : Window, IAutoUpdater
    {

        /// <summary>
        /// Assigned on the worker thread inside bgWorker_DoWork. Both update handlers call DoUpdate
        /// on it, and their controls stay disabled until a newer version has been found after this
        /// assignment.
        /// </summary>
        private AutoUpdater.AutoUpdater thisUpdater = null;
        BackgroundWorker bgWorker;

        public AboutWindow()
        {
            InitializeComponent();
            lbl_appVersion.Content = "Installed Version: " + ApplicationAssembly.GetName().Version;
            // Starts disabled; only bgWorker_DoWork turns these on, and only when the server copy
            // is newer.
            btn_update.IsEnabled = false;
            opt_update.IsEnabled = false;


            //Closing Event
            this.Closing += delegate(object sender, CancelEventArgs args)
              {
                  // Brings the owning window back to the front on close, so Owner must be set
                  // before this window is shown.
                  this.Owner.Activate();
              };

            try
            {
                //Background Worker For Finding Latest Version
                bgWorker = new BackgroundWorker();
                this.bgWorker.DoWork +=
                    new DoWorkEventHandler(bgWorker_DoWork);
                this.bgWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                // The worker was just created, so IsBusy is false and the check starts
                // immediately.
                if (!bgWorker.IsBusy)
                    this.bgWorker.RunWorkerAsync();
            }
            catch (Exception)
            {
                 // If the worker cannot be set up or started, the labels still get placeholder
                 // text.
                 ConfigureToNoUpdateInformationIsAvailable();
            }
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // This window is passed in as the IAutoUpdater that describes the application.
                thisUpdater = new AutoUpdater.AutoUpdater(this);
                AutoUpdaterXml res = null;
                if (AutoUpdaterXml.ExistsOnServer(UpdateXmlLocation))
                {
                    res = AutoUpdaterXml.Parse(UpdateXmlLocation, ApplicationID);
                    // Controls belong to the UI thread, so the results are applied through
                    // Dispatcher.Invoke, which blocks the worker until the UI has been updated.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        lbl_appUpdateVersion.Content = "Update Available Version: " + res.Version;
                        txt_description.AppendText(res.Description);
                        // The version and description are shown either way; only enabling the
                        // update controls depends on this comparison.
                        if (res.IsNewerThan(ApplicationAssembly.GetName().Version))
                        {
                            btn_update.IsEnabled = true;
                            opt_update.IsEnabled = true;
                        }
                    }));
                }
                else
                {
                    ConfigureToNoUpdateInformationIsAvailable();
                }
            }
            catch (Exception)
            {
                ConfigureToNoUpdateInformationIsAvailable();
            }
        }
        private void bgWorker_RunWorkerCompleted(object sender,
        RunWorkerCompletedEventArgs e)
        {
            // DoWork catches all exceptions, so this runs after both a successful and a failed
            // check, and the loading indicator is always hidden.
            mdn_loading.Visibility = Visibility.Hidden;
        }
        private void btn_update_Click(object sender, RoutedEventArgs e)
        {
            thisUpdater.DoUpdate(this);
        }


        /// <summary>
        /// Can be called from the worker or the UI thread, because all control access goes through
        /// the dispatcher.
        /// </summary>
        public void ConfigureToNoUpdateInformationIsAvailable()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Selecting everything and then setting Selection.Text replaces the whole
                // description content rather than appending to it.
                txt_description.SelectAll();
                lbl_appUpdateVersion.Content = "Update Available Version: --";
                txt_description.Selection.Text = "No description available.";
            }));
        }
    
        #region IAutoUpdater Members

        public string ApplicationName
        {
            get
            {
                return "Trade Lanlerix VPN";
            }
        }

        /// <summary>
        /// Passed to AutoUpdaterXml.Parse together with the XML location.
        /// </summary>
        public string ApplicationID
        {
            get
            {
                return "Trade Lanlerix VPN";
            }
        }

        public System.Reflection.Assembly ApplicationAssembly
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly();
            }
        }

        public System.Windows.Media.ImageSource ApplicationIcon
        {
            get
            {
                return Icon;
            }
        }

        public Uri UpdateXmlLocation
        {
            get
            {
                return new Uri("http://updates.example/trade_lanlerix_vpn/update.xml");
            }
        }

        public Window Context
        {
            get
            {
                return this;
            }
        }

        #endregion
        #region Menus

        private void opt_close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void opt_update_Click(object sender, RoutedEventArgs e)
        {
            thisUpdater.DoUpdate(this);
        }

        #endregion
    }

}
