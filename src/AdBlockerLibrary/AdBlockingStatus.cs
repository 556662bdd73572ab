/*
 * Defines five fixed presets of the tray icon state. Each one pairs an icon and tooltip text with
 * whether the Block and Unblock commands are enabled. ViewManager keeps one preset as the current
 * status. It shows that preset's icon and tooltip, and reads its two flags to enable the menu
 * commands and to decide what a double-click does.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;


namespace AdBlockerLibrary
{
    public class AdBlockingStatus
    {
        /// <summary>
        /// Unknown and NeitherBlockedNorUnblocked differ only in tooltip text, and both leave both
        /// commands enabled.
        /// </summary>
        public static AdBlockingStatus Unknown { get; } = new AdBlockingStatus
        {
            EnableBlock = true,
            EnableUnblock = true,
            Icon = Properties.NonLocalizedResources.Neither,
            ToolTipText = Properties.LocalizedResources.InitializingMessage,
        };

        public static AdBlockingStatus NeitherBlockedNorUnblocked { get; } = new AdBlockingStatus
        {
            EnableBlock = true,
            EnableUnblock = true,
            Icon = Properties.NonLocalizedResources.Neither,
            ToolTipText = Properties.LocalizedResources.AdsNeitherBlockedNorUnblockedMessage,
        };

        /// <summary>
        /// Only Block is disabled here, so a double-click on the tray icon runs Unblock alone.
        /// </summary>
        public static AdBlockingStatus Blocked { get; } = new AdBlockingStatus
        {
            EnableBlock = false,
            EnableUnblock = true,
            Icon = Properties.NonLocalizedResources.Red,
            ToolTipText = Properties.LocalizedResources.AdsBlockedMessage,
        };

        public static AdBlockingStatus Unblocked { get; } = new AdBlockingStatus
        {
            EnableBlock = true,
            EnableUnblock = false,
            Icon = Properties.NonLocalizedResources.Green,
            ToolTipText = Properties.LocalizedResources.AdsUnblockedMessage,
        };

        /// <summary>
        /// With both flags false, neither menu command can execute and a double-click on the tray
        /// icon calls nothing.
        /// </summary>
        public static AdBlockingStatus BothBlockedAndUnblocked { get; } = new AdBlockingStatus
        {
            EnableBlock = false,
            EnableUnblock = false,
            Icon = Properties.NonLocalizedResources.Both,
            ToolTipText = Properties.LocalizedResources.AdsBothBlockedAndUnblockedMessage,
        };


        [SuppressMessage(
            "Microsoft.Usage", 
            "CA1805:DoNotInitializeUnnecessarily",
            Justification="[SuppressMessage + Initializing to default values to help ensure that they are initialized since they are returned to the native world.]")]
        public AdBlockingStatus()
        {
        }

        /// <summary>
        /// These flags and the tooltip have private setters, so only the initializers inside this
        /// class set them; Icon alone has a public setter.
        /// </summary>
        public bool EnableBlock { get; private set; } = false;

        public bool EnableUnblock { get; private set; } = false;

        public Icon Icon { get; set; } = null;

        public string ToolTipText { get; private set; } = null;
    }
}
