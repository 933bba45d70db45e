namespace vrun_MapGen.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx. Its two images are blank placeholders: the art is
    /// missing.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("vrun_MapGen.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap dev_background
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("dev_background"); }
        }

        internal static global::System.Drawing.Bitmap design2x
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("design2x"); }
        }
    }
}
