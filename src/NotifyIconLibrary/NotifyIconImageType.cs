namespace NotifyIconLibrary
{
    /// <summary>
    /// The kind of image that a notification area icon shows.
    /// </summary>
    public enum NotifyIconImageType
    {
        /// <summary>
        /// The image is a System.Drawing.Icon, the type that NotifyIconWrapper.Icon takes.
        /// </summary>
        Icon
    }
}
