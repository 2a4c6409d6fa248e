using System.Drawing;

namespace App
{
    public partial class PickerForm
    {
        /// <summary>
        /// Scales the picker to dpi from OsHelper.DesignDpi (or from the DPI last applied, AppliedDpi), as
        /// InfoDialog.ApplyDpiScale does; the picker has no separator line.
        /// </summary>
        private void ApplyScale(int dpi)
        {
            float baseDpi = OsHelper.AppliedDpi == 0.0f ? OsHelper.DesignDpi : OsHelper.AppliedDpi;
            float newDpi = dpi;
            if (newDpi != baseDpi)
            {
                Scale(new SizeF(newDpi / baseDpi, newDpi / baseDpi));
            }
            OsHelper.AppliedDpi = newDpi;
        }
    }
}
