// Stands in for the AutoUpdater library: reads the update file that an update server serves.
using System;
using System.Net;
using System.Xml;

namespace AutoUpdater
{
    public class AutoUpdaterXml
    {
        public Version Version { get; private set; }
        public string Description { get; private set; }
        public Uri Uri { get; private set; }

        /// <summary>
        /// Asks the server whether the update file is there.
        /// </summary>
        public static bool ExistsOnServer(Uri location)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(location);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the update file and returns the entry of the application, or null when it has none.
        /// </summary>
        public static AutoUpdaterXml Parse(Uri location, string appID)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(location.AbsoluteUri);
            foreach (XmlElement node in doc.GetElementsByTagName("update"))
            {
                if (node.GetAttribute("appId") != appID)
                    continue;
                return new AutoUpdaterXml
                {
                    Version = Version.Parse(node["version"].InnerText.Trim()),
                    Description = node["description"] == null ? "" : node["description"].InnerText.Trim(),
                    Uri = new Uri(location, node["url"].InnerText.Trim())
                };
            }
            return null;
        }

        public bool IsNewerThan(Version version)
        {
            return this.Version > version;
        }
    }
}
