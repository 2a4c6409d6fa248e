using System.Drawing;

namespace App
{
    public partial class PickerForm
    {
        /// <summary>
        /// Scales the picker to dpi from OsHelper.Dpi (or from the DPI last applied, ScaleY), as
        /// InfoDialog.ApplyDpiScale does; the picker has no separator line.
        /// </summary>
        private void ApplyScale(int dpi)
        {
            float baseDpi = OsHelper.ScaleY == 0.0f ? OsHelper.Dpi : OsHelper.ScaleY;
            float newDpi = dpi;
            if (newDpi != baseDpi)
            {
                Scale(new SizeF(newDpi / baseDpi, newDpi / baseDpi));
            }
            OsHelper.ScaleY = newDpi;
        }
    }
}
