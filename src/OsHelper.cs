using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace App
{
    /// <summary>
    /// State the forms share: the screen DPI, the UI language, and this installation's user key,
    /// first-run date and licence key, stored under HKEY_CURRENT_USER\Software\(product name).
    /// </summary>
    internal static class OsHelper
    {
        /// <summary>
        /// The DPI the forms were designed at.
        /// </summary>
        internal const int DesignDpi = 96;

        /// <summary>
        /// The cached device DPI.
        /// </summary>
        internal static float DeviceDpi;

        /// <summary>
        /// The DPI last applied to a form; 0 before the first pass.
        /// </summary>
        internal static float AppliedDpi;

        internal static int UiLanguageId
        {
            get { return CultureInfo.CurrentUICulture.LCID; }
        }

        internal static RegistryKey OpenStore()
        {
            return Registry.CurrentUser.CreateSubKey(@"Software\" + Application.ProductName);
        }

        /// <summary>
        /// The user key, encrypted for the current user. The first read makes a new key and stores
        /// it together with the first-run date.
        /// </summary>
        internal static string EncryptedCode
        {
            get
            {
                using (RegistryKey store = OpenStore())
                {
                    string code = (string)store.GetValue("Code");
                    if (code == null)
                    {
                        byte[] userKey = Encoding.UTF8.GetBytes(Guid.NewGuid().ToString().ToUpperInvariant());
                        code = Convert.ToBase64String(ProtectedData.Protect(userKey, null, DataProtectionScope.CurrentUser));
                        store.SetValue("Code", code);
                        store.SetValue("FirstRun", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    }
                    return code;
                }
            }
        }

        /// <summary>
        /// The licence key as stored; empty when none is.
        /// </summary>
        internal static string Prefix
        {
            get
            {
                using (RegistryKey store = OpenStore())
                {
                    return (string)store.GetValue("Key", "");
                }
            }
            set
            {
                using (RegistryKey store = OpenStore())
                {
                    store.SetValue("Key", value);
                }
            }
        }
    }
}
