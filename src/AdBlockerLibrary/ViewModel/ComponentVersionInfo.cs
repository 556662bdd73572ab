// .NET Framework


namespace AdBlockerLibrary.ViewModel
{
    /// <summary>
    /// Plain name and version pair; both stay null until assigned.
    /// </summary>
    public class ComponentVersionInfo
    {
        // Public Properties
        public string Name { get; set; }
        public string Version { get; set; }
    }
}
