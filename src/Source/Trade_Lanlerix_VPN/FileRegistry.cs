namespace Trade_Lanlerix_VPN
{
    /// <summary>
    /// One entry in the file registry. Its FileId comes from a static counter shared by all
    /// instances.
    /// </summary>
    public class FileRegistry
    {
        //Variables

        #region VPN_FileRegistryCount

        public static int VPN_FileRegistryCount = 1;

        #endregion

        //Properties
        #region FileId

        private int m_fileId = 0;

        /// <summary>
        /// This Property defines the running number given to the file in the registry.
        /// This will be useful in maintaining vpn file registry settings where file setting appear as index under 0 to n.
        /// </summary>
        public int FileId
        {
            get
            {
                return m_fileId;
            }
            set
            {
                m_fileId = value;
            }
        }
        #endregion

        #region Name
        private string m_Name = "";

        /// <summary>
        /// This Property defines the Name of the file.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        #endregion

        #region LastModified

        /// <summary>
        /// Kept as text exactly as passed in. Nothing here parses or checks it, and the same holds
        /// for Size.
        /// </summary>
        private string m_LastModified = "";

        /// <summary>
        /// This Property defines the LastModified time stamp of the file.
        /// </summary>
        public string LastModified
        {
            get
            {
                return m_LastModified;
            }
            set
            {
                m_LastModified = value;
            }
        }

        #endregion

        #region Size
        private string m_Size = "";

        /// <summary>
        /// This Property defines the Size of the file.
        /// </summary>
        public string Size
        {
            get
            {
                return m_Size;
            }
            set
            {
                m_Size = value;
            }
        }

        #endregion

        #region FullPath

        private string m_FullPath = "";

        /// <summary>
        /// This Property defines the full file path and name.
        /// </summary>
        public string FullPath
        {
            get
            {
                return m_FullPath;
            }
            set
            {
                m_FullPath = value;
            }
        }

        #endregion

        #region Operation

        private string m_operation = "Open";

        /// <summary>
        /// This Property defines the script operation to be applied to the file.
        /// </summary>
        public string Operation
        {
            // Derived from IsOpen alone: true gives "Save" and false gives "Open". A value
            // assigned through the setter is stored in m_operation but is never returned here.
            get
            {
                //If it was already opened then it should be only for saving

                if (this.IsOpen == true)
                {
                    return "Save";
                }
                else
                {
                    return "Open";
                }

            }
            set
            {
                m_operation = value;
            }
        }

        #endregion

        #region IsOpen

        /// <summary>
        /// Defaults to false, so a new entry reports Operation as "Open".
        /// </summary>
        private bool m_isOpen = false;

        /// <summary>
        /// This Property defines tags whether the script operation was opening.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return m_isOpen;
            }
            set
            {
                m_isOpen = value;
            }
        }

        #endregion

        #region constructor


        /// <summary>
        /// This constructor initializes the file Script.
        /// </summary>

        public FileRegistry( string Name, string LastModified, string Size, string fullPath)
        {
            // Takes the current counter value and then advances it, so ids run 1, 2, 3 in creation
            // order. The counter is never reset here.
            this.FileId = VPN_FileRegistryCount++;
            this.Name = Name;
            this.LastModified = LastModified;
            this.Size = Size;
            this.FullPath = fullPath;
        }
        #endregion
    }
}
