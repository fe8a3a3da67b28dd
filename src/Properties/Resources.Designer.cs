namespace Aging_Rack.Properties
{
    /// <summary>
    /// 强类型资源类: Properties/Resources.resx
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan = new System.Resources.ResourceManager("Aging_Rack.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap max
        {
            get { return (System.Drawing.Bitmap)resourceMan.GetObject("max"); }
        }

        internal static System.Drawing.Bitmap exit
        {
            get { return (System.Drawing.Bitmap)resourceMan.GetObject("exit"); }
        }
    }
}
