namespace EzAdTrans.Version
{
    /// <summary>
    /// Holds a file name and its version string, both empty on creation.
    /// </summary>
    class WorkVersion
    {
        public string szFileName    { get; set; }
        public string szFileVersion { get; set; }

        public WorkVersion()
        {
            this.szFileName    = string.Empty;
            this.szFileVersion = string.Empty;
        }
    }
}
