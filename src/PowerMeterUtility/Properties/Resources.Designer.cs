namespace PowerMeterUtility.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Typed access to the images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("PowerMeterUtility.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap info
        {
            get { return (Bitmap)ResourceManager.GetObject("info"); }
        }

        internal static Bitmap green_button
        {
            get { return (Bitmap)ResourceManager.GetObject("green_button"); }
        }

        internal static Bitmap loadinfo_net
        {
            get { return (Bitmap)ResourceManager.GetObject("loadinfo_net"); }
        }

        internal static Bitmap red_button
        {
            get { return (Bitmap)ResourceManager.GetObject("red_button"); }
        }

        internal static Bitmap OPENFOLD
        {
            get { return (Bitmap)ResourceManager.GetObject("OPENFOLD"); }
        }
    }
}
