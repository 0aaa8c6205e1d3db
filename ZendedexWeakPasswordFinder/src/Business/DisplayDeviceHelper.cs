using System;
using System.Drawing;

namespace Zendedex.WeakPasswordFinder.Business
{
    public static class DisplayDeviceHelper
    {
        /// <summary>
        /// The primary display's scaling on each axis, 1 at 100%: its DPI over 96.
        /// </summary>
        public static PointF GetScalingFactor()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return new PointF(graphics.DpiX / 96f, graphics.DpiY / 96f);
            }
        }
    }
}
