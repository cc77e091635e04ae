namespace UserCmdTester.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Properties/Resources.resx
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
                    resourceMan = new ResourceManager("UserCmdTester.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Logo drawn in FormMain_Load
        /// </summary>
        internal static Bitmap cybedex
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("cybedex");
            }
        }
    }
}
