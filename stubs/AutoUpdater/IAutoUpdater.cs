// Stands in for the AutoUpdater library: what an application tells the updater about itself.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace AutoUpdater
{
    public interface IAutoUpdater
    {
        string ApplicationName { get; }
        string ApplicationID { get; }
        Assembly ApplicationAssembly { get; }
        ImageSource ApplicationIcon { get; }
        Uri UpdateXmlLocation { get; }
        Window Context { get; }
    }
}
