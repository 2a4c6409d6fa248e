using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace App
{
    /// <summary>
    /// The licence check: a licence key is the vendor's RSA signature (SHA-256, Base64) of this
    /// installation's user key, verified here with the vendor's public key. Unlicensed copies run
    /// a 30-day trial from the first-run date.
    /// </summary>
    internal static class LicenseChecker
    {
        private const int TrialDays = 30;

        private const string PublicModulus = "nBMGMTWiLJ7rAK0PQ25NITqswGuHMSQV6zX5yL7CFFIGlRKNOxlMBs0PZKDOw2wO2G8aw9kNVq64j9JDwnHCj9vqfkKgJnZPi9rVD5ucltlem2vi99/TjhZV/URpBi2xf3kwNS/quum7o+BVmfDmU4L/1UVD85M8dfUnMllsN6wv5tknhgKiGyJDiR5vJ5zp9ZhD0whXIRd6XO+7vR21TwBtkoM7r6XBMXEo2x95o7oryI29F7yTVsr3ZEkPbFkvvO9LTehaoR/gRYHUJ2gmTaN8EVkeX/rvgaIwR+WbvexjFnbUVgYNiHtA4h7j7xOXL5YSsIZe5Rplm0OK/dAbtw==";

        internal static string DecryptText(string text)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// True only when OsHelper.Prefix is a valid signature of the user key.
        /// </summary>
        internal static bool ValidateLicenseLevel()
        {
            byte[] userKey = Encoding.UTF8.GetBytes(DecryptText(OsHelper.EncryptedCode));
            byte[] modulus = Convert.FromBase64String(PublicModulus);
            byte[] signature;
            try
            {
                signature = Convert.FromBase64String(OsHelper.Prefix);
            }
            catch (FormatException)
            {
                return false;
            }
            // A signature is exactly as long as the modulus; anything else is no licence.
            if (signature.Length != modulus.Length)
            {
                return false;
            }
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(new RSAParameters { Modulus = modulus, Exponent = new byte[] { 1, 0, 1 } });
                return rsa.VerifyData(userKey, "SHA256", signature);
            }
        }

        /// <summary>
        /// The trial days left from the stored first-run date, never below 0.
        /// </summary>
        internal static int GetDaysRemaining()
        {
            using (RegistryKey store = OsHelper.OpenStore())
            {
                DateTime firstRun = DateTime.ParseExact((string)store.GetValue("FirstRun"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                return Math.Max(0, TrialDays - (int)(DateTime.Today - firstRun).TotalDays);
            }
        }
    }
}
