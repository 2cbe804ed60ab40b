namespace pDocProAutomaticOriginator.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("pDocProAutomaticOriginator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The tray icon (a blank placeholder).
        /// </summary>
        internal static System.Drawing.Icon pDoc_Pro
        {
            get
            {
                return (System.Drawing.Icon)ResourceManager.GetObject("pDoc_Pro");
            }
        }
    }
}
