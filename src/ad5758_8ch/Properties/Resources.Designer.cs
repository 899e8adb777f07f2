namespace ad5758_8ch.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: the connection icons of the status strip.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ad5758_8ch.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ConnectPlugged_16x
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConnectPlugged_16x"); }
        }

        internal static global::System.Drawing.Bitmap ConnectUnplugged_16x
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConnectUnplugged_16x"); }
        }
    }
}
