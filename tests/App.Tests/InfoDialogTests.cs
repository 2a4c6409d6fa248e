/*
 * Tests for the licence dialog, run against the real registry store and log file: the trial count
 * and user key on first and later runs, the handling of wrong licence keys, and DPI scaling. The
 * dialog's private controls are read by reflection and its message boxes are closed by a timer.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static App.Tests.FormTestHelpers;

namespace App.Tests
{
    public class InfoDialogTests : IDisposable
    {
        private InfoDialog dialog;

        /// <summary>
        /// Every value in the store is cleared and the log deleted, so each test starts as a first
        /// run and any log line comes from that test.
        /// </summary>
        public InfoDialogTests()
        {
            // Mono's registry keeps a deleted key's values cached, so the values go one by one.
            using (RegistryKey store = OsHelper.OpenStore())
            {
                foreach (string name in store.GetValueNames())
                {
                    store.DeleteValue(name);
                }
            }
            File.Delete(LogFile.FilePath);
        }

        public void Dispose()
        {
            dialog?.Dispose();
        }

        private InfoDialog Open()
        {
            dialog = new InfoDialog();
            dialog.Show();
            PumpUntil(() => dialog.Visible);
            return dialog;
        }

        [Fact]
        public void FirstRunShowsTheFullTrialAndTheStoredUserKey()
        {
            Open();

            // With FirstRun set to today, GetDaysRemaining gives 30 - 0 = 30.
            Assert.Equal("30", Field<TextBox>(dialog, "statusTextBox").Text);
            Assert.Equal(LicenseChecker.DecryptText(OsHelper.EncryptedCode), Field<TextBox>(dialog, "codeTextBox").Text);
            // The equality check alone would also pass if both sides were empty.
            Assert.NotEqual("", Field<TextBox>(dialog, "codeTextBox").Text);
            Assert.True(Field<Button>(dialog, "registerButton").Enabled);
            Assert.True(Field<Button>(dialog, "requestButton").Enabled);
            Assert.True(Field<TextBox>(dialog, "keyTextBox").Enabled);
        }

        [Theory]
        [InlineData(10, "20")]
        [InlineData(45, "0")]
        public void TrialCountsDownFromTheFirstRun(int daysAgo, string shown)
        {
            // Reading EncryptedCode here creates Code and FirstRun first; otherwise the dialog's
            // first read would write today's date over the date set below.
            string code = OsHelper.EncryptedCode;
            using (RegistryKey store = OsHelper.OpenStore())
            {
                // 10 days ago gives 30 - 10 = 20; 45 days ago gives 30 - 45 = -15, which Math.Max
                // raises to 0.
                store.SetValue("FirstRun", DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }

            Open();

            Assert.Equal(shown, Field<TextBox>(dialog, "statusTextBox").Text);
            Assert.Equal(LicenseChecker.DecryptText(code), Field<TextBox>(dialog, "codeTextBox").Text);
        }

        [Theory]
        [InlineData("")] // no key
        [InlineData("not a key")] // not Base64
        [InlineData("AAAA")] // shorter than a signature
        [InlineData(null)] // a signature's length, signed by no one
        public void RegisteringAWrongKeyWarnsClearsAndLogs(string key)
        {
            Open();
            TextBox keyBox = Field<TextBox>(dialog, "keyTextBox");
            // null stands for 256 bytes in Base64, matching the modulus length, so the key gets
            // past the length check to the RSA verification.
            keyBox.Text = key ?? Convert.ToBase64String(new byte[256]);

            int warnings = CloseMessageBoxes(Field<Button>(dialog, "registerButton").PerformClick);

            Assert.Equal(1, warnings);
            Assert.Equal("", keyBox.Text);
            // Prefix reads as "" when no Key value is stored, so this shows nothing was saved.
            Assert.Equal("", OsHelper.Prefix);
            Assert.True(keyBox.Enabled);
            Assert.True(Field<Button>(dialog, "registerButton").Enabled);
            // AppendLog writes the flag between spaces, so this matches the entry written for
            // LogFlags.License.
            Assert.Contains(" License ", File.ReadAllText(LogFile.FilePath));
        }

        [Fact]
        public void DialogScalesToTheScreenDpi()
        {
            // DeviceDpi is static and shared with other tests, so it is restored in finally.
            float cached = OsHelper.DeviceDpi;
            OsHelper.DeviceDpi = 144;
            try
            {
                dialog = new InfoDialog();
                // 144 is 1.5 times DesignDpi 96; the dialog is never shown, so the scaling happens
                // during construction.
                Assert.Equal(new Size(621, 456), dialog.ClientSize);
                Assert.Equal(2, Field<Label>(dialog, "separatorLine").Height);
                using (PickerForm picker = new PickerForm())
                {
                    Assert.Equal(new Size(412, 112), picker.ClientSize);
                }
            }
            finally
            {
                OsHelper.DeviceDpi = cached;
            }
        }
    }
}
