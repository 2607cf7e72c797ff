using System.Windows;
using System.Windows.Controls;


namespace Trade_Lanlerix_VPN
{
    #region CheckMarkButton

    /// <summary>
    /// Button that uses its own default style.
    /// </summary>

    public class CheckMarkButton : Button
    {
        /// <summary>
        /// A static constructor runs once, before the type is first used. Overriding
        /// DefaultStyleKey makes WPF look for a style keyed by this type in the theme resources
        /// instead of using Button's. Without a matching style the control renders as a plain
        /// Button.
        /// </summary>
        static CheckMarkButton()
        {
            //Set Style
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckMarkButton),
                new FrameworkPropertyMetadata(typeof(CheckMarkButton)));

        }
    }
    #endregion


    #region CrossButton

    /// <summary>
    /// Button that uses its own default style.
    /// </summary>

    public class CrossButton : Button
    {
        /// <summary>
        /// Same default-style override as CheckMarkButton. It needs a style keyed by CrossButton.
        /// </summary>
        static CrossButton()
        {
            //Set Style
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CrossButton),
                new FrameworkPropertyMetadata(typeof(CrossButton)));

        }
    }
    #endregion

    #region CrossButtonGrey

    /// <summary>
    /// Button that uses its own default style.
    /// </summary>

    public class CrossButtonGrey : Button
    {
        /// <summary>
        /// Same default-style override. It needs a style keyed by CrossButtonGrey.
        /// </summary>
        static CrossButtonGrey()
        {
            //Set Style
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CrossButtonGrey),
                new FrameworkPropertyMetadata(typeof(CrossButtonGrey)));

        }
    }
    #endregion

    #region ErrorCrossButton

    /// <summary>
    /// Button that uses its own default style.
    /// </summary>

    public class ErrorCrossButton : Button
    {
        /// <summary>
        /// Same default-style override. It needs a style keyed by ErrorCrossButton.
        /// </summary>
        static ErrorCrossButton()
        {
            //Set Style
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ErrorCrossButton),
                new FrameworkPropertyMetadata(typeof(ErrorCrossButton)));

        }
    }
    #endregion

    #region PlayButton

    /// <summary>
    /// Button that uses its own default style.
    /// </summary>

    public class PlayButton : Button
    {
        /// <summary>
        /// Same default-style override. It needs a style keyed by PlayButton.
        /// </summary>
        static PlayButton()
        {
            //Set Style
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PlayButton),
                new FrameworkPropertyMetadata(typeof(PlayButton)));

        }
    }
    #endregion

    #region RefreshButton

    /// <summary>
    /// Button that uses its own default style.
    /// </summary>

    public class RefreshButton : Button
    {
        /// <summary>
        /// Same default-style override. It needs a style keyed by RefreshButton.
        /// </summary>
        static RefreshButton()
        {
            //Set Style
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RefreshButton),
                new FrameworkPropertyMetadata(typeof(RefreshButton)));

        }
    }
    #endregion

    #region SaveButton

    /// <summary>
    /// Button that uses its own default style.
    /// </summary>

    public class SaveButton : Button
    {
        /// <summary>
        /// Same default-style override. It needs a style keyed by SaveButton.
        /// </summary>
        static SaveButton()
        {
            //Set Style
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SaveButton),
                new FrameworkPropertyMetadata(typeof(SaveButton)));

        }
    }
    #endregion

    #region StopButton

    /// <summary>
    /// Button that uses its own default style.
    /// </summary>

    public class StopButton : Button
    {
        /// <summary>
        /// Same default-style override. It needs a style keyed by StopButton.
        /// </summary>
        static StopButton()
        {
            //Set Style
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StopButton),
                new FrameworkPropertyMetadata(typeof(StopButton)));

        }
    }
    #endregion
}
