// Stands in for the AutoUpdater library: downloads and starts a newer version of the application.
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;

namespace AutoUpdater
{
    public class AutoUpdater
    {
        public AutoUpdater(IAutoUpdater application)
        {
            //The application is handed to DoUpdate again
        }

        public void DoUpdate(IAutoUpdater application)
        {
            //Read Update File
            AutoUpdaterXml update = AutoUpdaterXml.Parse(application.UpdateXmlLocation, application.ApplicationID);
            if (update == null || !update.IsNewerThan(application.ApplicationAssembly.GetName().Version))
                return;

            //Ask
            if (MessageBox.Show(application.Context,
                    "Version " + update.Version + " of " + application.ApplicationName + " is available. Download and install it now?",
                    application.ApplicationName, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            //Download, Start and Shut Down
            string file = Path.Combine(Path.GetTempPath(), Path.GetFileName(update.Uri.LocalPath));
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(update.Uri, file);
            }
            Process.Start(file);
            Application.Current.Shutdown();
        }
    }
}
