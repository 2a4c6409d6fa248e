using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal static class Program
    {
        /// <summary>
        /// "license" opens the licence dialog. Otherwise the window picker runs and, once closed,
        /// prints the picked rectangle (left, top, width, height) and the picked window's handle.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "license")
            {
                Application.Run(new InfoDialog());
                return;
            }

            // PickerForm scales itself to the cached device DPI, so it is read before the picker
            // is made.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                OsHelper.DeviceDpi = g.DpiX;
            }
            PickerForm picker = new PickerForm();
            Application.Run(picker);
            Console.WriteLine("{0} {1} {2} {3} {4}", picker.leftBox.Value, picker.topBox.Value, picker.widthBox.Value, picker.heightBox.Value, picker.targetHandle);
        }
    }
}
