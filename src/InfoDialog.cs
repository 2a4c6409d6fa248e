/*
 * Shows a license dialog with a read-only code, the current license status and a key entry box,
 * and lets the user register a key or open external pages for the code. The constructor builds the
 * controls, caches the device DPI and rescales the form. The Load handler then fills in the code,
 * the status and, for UiLanguageId 1041, the localized texts. State is shared through OsHelper:
 * DeviceDpi and AppliedDpi for scaling, and Prefix for the key. RegisterButton_Click stores the
 * typed key there before LicenseChecker.ValidateLicenseLevel is called, and clears it again if the
 * check fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
	public class InfoDialog : Form
	{
		private const int DialogId = 736;
		private IContainer components;

		private Label codeLabel;
		private TextBox codeTextBox;

		private Label keyLabel;
		private TextBox keyTextBox;

		private Label statusLabel;
		private TextBox statusTextBox;

		private Label separatorLine;
		private Button registerButton;
		private Button requestButton;
		private Button closeButton;
		private Button buyButton;
		/// <summary>
		/// Holds keyTextBox, which is docked Fill, so the multiline key box always takes the
		/// panel's scaled size.
		/// </summary>
		private Panel keyPanel;

		public InfoDialog()
		{
			InitializeComponent();

			// The device DPI is read only once and cached in OsHelper.DeviceDpi, so later dialogs
			// reuse it without a Graphics object.
			if (OsHelper.DeviceDpi == 0.0)
			{
				using (Graphics g = Graphics.FromHwnd(Handle))
				{
					OsHelper.DeviceDpi = g.DpiX;
				}
			}
			// Clearing AppliedDpi makes ApplyDpiScale measure from OsHelper.DesignDpi and skip the font step
			// on this first pass.
			OsHelper.AppliedDpi = 0.0f;
			// The cast truncates a fractional DPI, so a DpiX of 120.5 is applied as 120.
			ApplyDpiScale((int)OsHelper.DeviceDpi);
		}

		/// <summary>
		/// The base is OsHelper.DesignDpi on the first pass and the last DPI applied (AppliedDpi) after that,
		/// so repeated calls scale relative to the current size, not the designed one.
		/// </summary>
		private void ApplyDpiScale(int dpi)
		{
			float baseDpi = 0;
			if (OsHelper.AppliedDpi == 0.0f)
			{
				baseDpi = OsHelper.DesignDpi;
			}
			else
			{
				baseDpi = OsHelper.AppliedDpi;
			}

			float newDpi = dpi;
			// When the target DPI equals the base, nothing is scaled, but AppliedDpi is still
			// recorded so that later calls measure from it. Returning here, before SuspendLayout,
			// leaves no layout suspension unmatched.
			if (newDpi == baseDpi)
			{
				OsHelper.AppliedDpi = newDpi;
				return;
			}

			SuspendLayout();

			// With base 96 and new 144, the ratio is 1.5, and every control's location and size is
			// multiplied by 1.5.
			float ratio = newDpi / baseDpi;
			Scale(new SizeF(ratio, ratio));
			// Scale also multiplied the separator's height, so it is reset to 2 pixels to keep it
			// a thin line. Its scaled width is kept.
			separatorLine.Size = new System.Drawing.Size(separatorLine.Width, 2);
			if (OsHelper.AppliedDpi != 0.0f)
			{
				// Together with the next lines this gives Font.Size * newDpi / AppliedDpi. For
				// example, 9 pt with AppliedDpi 96 and newDpi 144 becomes 13.5 pt.
				float fontSize = Font.Size * (OsHelper.DeviceDpi / OsHelper.AppliedDpi);
				float factor = newDpi / OsHelper.DeviceDpi;
				Font = new System.Drawing.Font(Font.FontFamily, fontSize * factor, Font.Style);
			}

			// Recorded so that the next call treats the current DPI as the base.
			OsHelper.AppliedDpi = newDpi;
			ResumeLayout();
		}

		private void InfoDialog_Load(object sender, EventArgs e)
		{
			// buyButton sits at the same location as requestButton (322, 84), so hiding it leaves
			// only the request button visible in that spot.
			buyButton.Visible = false;
			// RequestButton_Click and BuyButton_Click both read this text, so it must be filled
			// before either button can be used.
			codeTextBox.Text = LicenseChecker.DecryptText(OsHelper.EncryptedCode);
			// The status is set before the labels are localized. Both paths branch on the same
			// UiLanguageId value.
			UpdateLicenseState();
			ApplyLocalizedText();
		}

		private void ApplyLocalizedText()
		{
			// Only when UiLanguageId is 1041 are the designer texts replaced. Otherwise they stay as
			// they are.
			if (OsHelper.UiLanguageId == 1041)
			{
				statusLabel.Text = StringDecoder.DecodeBitPacked(new byte[]{28, 30, 5, 11, 13, 25, 20, 5, 17, 15, 23, 27, 25, 6, 16});
				requestButton.Text = StringDecoder.DecodeBitPacked(new byte[]{29, 2, 25, 27, 25, 25, 12, 5, 20, 20, 23, 2, 28, 11, 16});
				codeLabel.Text = StringDecoder.DecodeBitPacked(new byte[]{28, 14, 1, 26, 13, 24, 28, 3, 23, 19, 17, 24, 5, 13, 23, 3, 16, 14, 30, 14, 7, 0, 21, 13, 28, 14, 1, 27, 25, 27, 29, 28, 19, 8});
				buyButton.Text = StringDecoder.DecodeBitPacked(new byte[]{29, 6, 0, 8, 3, 25, 5, 31, 20, 4, 23, 2, 28, 11, 16});
				keyLabel.Text = StringDecoder.DecodeBitPacked(new byte[]{28, 14, 1, 26, 19, 24, 28, 2, 20, 19, 17, 24, 5, 14, 31, 3, 16, 14, 25, 30, 7, 0, 21, 25, 28, 14, 1, 10, 27, 24, 28, 3, 23, 19, 23, 27, 25, 6, 16});
				registerButton.Text = StringDecoder.DecodeBitPacked(new byte[]{28, 30, 12, 27, 23, 26, 12, 12, 22, 8});
				Text = StringDecoder.DecodeBitPacked(new byte[]{28, 14, 1, 26, 19, 24, 28, 2, 20, 19, 17, 24, 5, 14, 31, 3, 16, 14, 25, 30, 7, 0, 21, 25, 28, 26, 1, 24, 11, 25, 13, 0, 22, 4});
			}
		}

		private void UpdateLicenseState()
		{
			// This single result drives both the status text and the enabled state of the input
			// controls.
			bool registered = LicenseChecker.ValidateLicenseLevel();
			if (OsHelper.UiLanguageId == 1041)
			{
				if (registered)
				{
					statusTextBox.Text = StringDecoder.DecodeBitPacked(new byte[]{28, 30, 12, 27, 23, 26, 12, 12, 22, 11, 19, 11, 17, 2, 7, 3, 16, 6, 31, 16});
				}
				else
				{
					// For an unlicensed state the message has three parts: a decoded prefix, the
					// number of days remaining and a decoded suffix.
					statusTextBox.Text = StringDecoder.DecodeBitPacked(new byte[]{29, 6, 14, 25, 29, 25, 28, 25, 23, 15, 20, 24, 25, 12, 17, 0, 29, 30, 30, 8, 17, 25, 21, 14, 17, 15, 17, 24, 5, 2, 23, 8, 21, 6, 19, 14, 15, 5, 5, 8, 28, 26, 14, 9, 31, 26, 12, 22, 18, 15, 23, 27, 25, 6, 17, 0, 0}) + LicenseChecker.GetDaysRemaining().ToString() + StringDecoder.DecodeBitPacked(new byte[]{4, 3, 19, 9, 15, 9, 15, 15, 23, 18, 4, 16});
				}
			}
			else
			{
				if (registered)
				{
					statusTextBox.Text = StringDecoder.DecodeBitPacked(new byte[]{9, 17, 20, 22, 6, 25, 11, 14, 14, 13, 18, 22, 8});
				}
				else
				{
					statusTextBox.Text = StringDecoder.DecodeBitPacked(new byte[]{9, 25, 23, 23, 8, 8, 2, 12, 13, 5, 17, 22, 10, 27, 19, 19, 12, 21, 18, 2, 0, 10, 2, 18, 12, 21, 22, 22, 2, 26, 11, 14, 13, 5, 23, 6, 14, 8, 3, 20, 14, 9, 20, 22, 2, 27, 1, 0, 14, 1, 18, 23, 4, 26, 11, 15, 12, 16, 29, 2, 0}) + LicenseChecker.GetDaysRemaining().ToString() + StringDecoder.DecodeBitPacked(new byte[]{4, 1, 18, 6, 2, 30, 9, 8, 14, 12, 20, 18, 18});
				}
			}

			if (registered)
			{
				// A registered install shows the stored OsHelper.Prefix in the key box, which is
				// then disabled.
				keyTextBox.Text = OsHelper.Prefix;
			}

			// Registration locks all four controls. RegisterButton_Click applies the same four
			// settings after a successful check.
			requestButton.Enabled = !registered;
			buyButton.Enabled = !registered;
			registerButton.Enabled = !registered;
			keyTextBox.Enabled = !registered;
		}

		private void RequestButton_Click(object sender, EventArgs e)
		{
			// Only the first character of the code is compared, so the code must hold at least one
			// character for Substring(0, 1).
			string first = codeTextBox.Text.Substring(0,1);
			// When the first character matches this value, the user only sees a warning. No page
			// is opened.
			if (first == StringDecoder.DecodeBitPacked(new byte[]{11, 8}))
			{
				if (OsHelper.UiLanguageId == 1041)
				{
					MessageBox.Show(StringDecoder.DecodeBitPacked(new byte[]{28, 30, 2, 10, 3, 25, 12, 10, 23, 7, 17, 24, 3, 10, 23, 3, 16, 14, 19, 14, 7, 0, 29, 28, 28, 14, 1, 11, 13, 24, 28, 3, 23, 19, 17, 24, 5, 11, 15, 3, 16, 14, 30, 14, 7, 0, 13, 7, 28, 14, 0, 25, 19, 24, 28, 0, 16, 8}), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show(StringDecoder.DecodeBitPacked(new byte[]{9, 5, 23, 7, 12, 24, 11, 12, 13, 5, 18, 2, 0, 21, 11, 19, 12, 21, 25, 2, 0, 18, 27, 5, 15, 4, 23, 0}), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				return;
			}

			// The target is built in order: a fixed base, then a part that depends on the
			// language, then a fixed part, then the raw code text appended at the end.
			string p = StringDecoder.DecodeBitPacked(new byte[]{13, 1, 26, 7, 8, 28, 3, 19, 7, 8, 23, 18, 30, 29, 27, 23, 14, 28, 23, 7, 0, 24, 11, 25, 14, 1, 16, 22, 24, 11, 19, 3, 13, 29, 22, 18, 30, 24, 27, 7, 13, 4, 22, 22, 4, 26, 11, 14, 5, 29, 27, 22, 10, 24, 19, 19, 12, 13, 25, 3, 30, 24, 27, 13, 12, 16, 30, 21, 30, 28, 25, 13, 15, 1, 17, 22, 24, 26, 11, 3, 13, 12, 19, 6, 16, 27, 27, 19, 14, 17, 18, 22, 8, 23, 27, 2, 14, 21, 26, 7, 8, 27, 27, 14, 11, 29, 20, 22, 8, 15, 8});

			if (OsHelper.UiLanguageId == 1041)
			{
				p = p + StringDecoder.DecodeBitPacked(new byte[]{9, 24, 28, 3, 18, 21, 26, 13, 6, 9, 12, 3, 8, 17, 10, 5, 10, 9, 3, 4, 10});
			}
			else
			{
				p = p + StringDecoder.DecodeBitPacked(new byte[]{6, 29, 5, 4, 4, 14, 10, 8, 8, 24, 25, 19, 16, 18, 25, 19, 9, 25, 12, 3, 8});
			}

			p = p + StringDecoder.DecodeBitPacked(new byte[]{4, 25, 23, 22, 28, 12, 1, 29, 10, 21, 25, 22, 10, 28, 18, 11, 12, 21, 28, 18, 12, 27, 27, 19, 6, 0, 30, 16}) + codeTextBox.Text;

			// If the string cannot be started, the exception message is shown as a warning instead
			// of leaving the handler.
			try
			{
				System.Diagnostics.Process.Start(p);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void BuyButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (OsHelper.UiLanguageId == 1041)
				{
					// Both language branches pass the same string, which has the product name and
					// the code appended to it.
					System.Diagnostics.Process.Start(StringDecoder.DecodeBitPacked(new byte[]{13, 21, 16, 22, 18, 27, 3, 20, 13, 28, 29, 6, 4, 27, 3, 21, 12, 21, 25, 22, 22, 30, 9, 14, 12, 5, 26, 19, 4, 12, 26, 0, 12, 29, 22, 22, 2, 26, 11, 12, 5, 25, 17, 22, 30, 27, 9, 31, 14, 13, 26, 22, 4, 26, 19, 5, 12, 13, 26, 3, 26}) + Application.ProductName + StringDecoder.DecodeBitPacked(new byte[]{4, 1, 6, 6, 18, 24, 27, 5, 13, 25, 25, 22, 10, 9, 19, 2, 13, 29, 18, 7, 18, 15, 8}) + codeTextBox.Text);
				}
				else
				{
					System.Diagnostics.Process.Start(StringDecoder.DecodeBitPacked(new byte[]{13, 21, 16, 22, 18, 27, 3, 20, 13, 28, 29, 6, 4, 27, 3, 21, 12, 21, 25, 22, 22, 30, 9, 14, 12, 5, 26, 19, 4, 12, 26, 0, 12, 29, 22, 22, 2, 26, 11, 12, 5, 25, 17, 22, 30, 27, 9, 31, 14, 13, 26, 22, 4, 26, 19, 5, 12, 13, 26, 3, 26}) + Application.ProductName + StringDecoder.DecodeBitPacked(new byte[]{4, 1, 6, 6, 18, 24, 27, 5, 13, 25, 25, 22, 10, 9, 19, 2, 13, 29, 18, 7, 18, 15, 8}) + codeTextBox.Text);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			// The clipboard copy has its own try block, so it still runs when starting the page
			// failed.
			try
			{
				Clipboard.SetText(codeTextBox.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void RegisterButton_Click(object sender, EventArgs e)
		{
			// A License log entry is written before any check, so every attempt is logged whether
			// it succeeds or fails.
			LogFile.AppendLog(IntPtr.Zero, LogFlags.License, StringDecoder.DecodeBitPacked(new byte[]{10, 9, 18, 22, 14, 26, 11, 19, 14, 17, 18, 23, 4, 19, 27, 14, 8, 13, 22, 6, 18, 24, 27, 11, 0}));
			// The key is stored in OsHelper.Prefix before ValidateLicenseLevel is called, because
			// that method takes no arguments.
			OsHelper.Prefix = keyTextBox.Text;

			if (LicenseChecker.ValidateLicenseLevel())
			{
				if (OsHelper.UiLanguageId == 1041)
				{
					statusTextBox.Text = StringDecoder.DecodeBitPacked(new byte[]{28, 30, 12, 27, 23, 26, 12, 12, 22, 11, 19, 11, 17, 2, 7, 3, 16, 6, 31, 16});
				}
				else
				{
					statusTextBox.Text = StringDecoder.DecodeBitPacked(new byte[]{9, 17, 20, 22, 6, 25, 11, 14, 14, 13, 18, 22, 8});
				}
				requestButton.Enabled = false;
				buyButton.Enabled = false;
				registerButton.Enabled = false;
				keyTextBox.Enabled = false;
			}
			else
			{
				// After a failed check, the rejected key is removed from OsHelper.Prefix so it
				// does not remain stored.
				OsHelper.Prefix = "";
				if (OsHelper.UiLanguageId == 1041)
				{
					MessageBox.Show(StringDecoder.DecodeBitPacked(new byte[]{28, 30, 2, 10, 3, 25, 12, 10, 23, 7, 17, 24, 3, 10, 23, 3, 16, 14, 20, 30, 7, 0, 21, 4, 28, 14, 1, 11, 23, 24, 28, 3, 22, 15, 17, 24, 5, 14, 15, 3, 16, 10, 22, 30, 7, 0, 29, 28, 28, 14, 0, 26, 15, 24, 28, 1, 19, 7, 17, 24, 1, 0, 16}), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show(StringDecoder.DecodeBitPacked(new byte[]{9, 5, 23, 7, 12, 24, 11, 12, 13, 5, 18, 2, 0, 19, 3, 9, 12, 13, 18, 22, 28, 28, 27, 5, 4, 1, 5, 22, 10, 30, 9, 14, 0}), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				// The key box is cleared as well, so the user must enter the key again.
				keyTextBox.Text = "";
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The components container is disposed only when it is non-null, and base.Dispose runs in
		/// every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Positions and sizes are given in design pixels with AutoScaleMode set to None, so
		/// ApplyDpiScale is the only scaling step. Tab index 0 on closeButton gives it the first
		/// focus. Layout is suspended on both keyPanel and the form until all controls are added.
		/// </summary>
		private void InitializeComponent()
		{
			codeLabel = new Label();
			codeTextBox = new TextBox();
			keyLabel = new Label();
			keyTextBox = new TextBox();
			statusLabel = new Label();
			statusTextBox = new TextBox();
			separatorLine = new Label();
			registerButton = new Button();
			requestButton = new Button();
			closeButton = new Button();
			buyButton = new Button();
			keyPanel = new Panel();
			keyPanel.SuspendLayout();
			SuspendLayout();

			codeLabel.AutoSize = true;
			codeLabel.Location = new System.Drawing.Point(12, 68);
			codeLabel.Margin = new Padding(3, 15, 3, 0);
			codeLabel.Name = StringDecoder.DecodeBitPacked(new byte[]{14, 21, 25, 22, 10, 28, 18, 11, 12, 21, 28, 20, 24, 24, 11, 2, 12, 21, 22, 0});
			codeLabel.Size = new System.Drawing.Size(65, 15);
			codeLabel.TabIndex = 3;
			codeLabel.Text = StringDecoder.DecodeBitPacked(new byte[]{10, 21, 25, 22, 10, 28, 17, 0, 9, 13, 18, 23, 18, 14, 16});

			codeTextBox.Location = new System.Drawing.Point(15, 86);
			codeTextBox.MaxLength = 37;
			codeTextBox.Name = StringDecoder.DecodeBitPacked(new byte[]{14, 21, 25, 22, 10, 28, 18, 11, 12, 21, 28, 21, 8, 25, 11, 24, 14, 17, 1, 6, 30, 30, 0});
			codeTextBox.ReadOnly = true;
			codeTextBox.Size = new System.Drawing.Size(301, 23);
			codeTextBox.TabIndex = 4;

			keyLabel.AutoSize = true;
			keyLabel.Location = new System.Drawing.Point(12, 127);
			keyLabel.Margin = new Padding(3, 15, 3, 0);
			keyLabel.Name = StringDecoder.DecodeBitPacked(new byte[]{13, 17, 20, 22, 6, 25, 11, 14, 14, 13, 18, 20, 22, 25, 11, 25, 9, 17, 16, 22, 4, 25, 11, 12, 0});
			keyLabel.Size = new System.Drawing.Size(81, 15);
			keyLabel.TabIndex = 6;
			keyLabel.Text = StringDecoder.DecodeBitPacked(new byte[]{9, 17, 20, 22, 6, 25, 11, 14, 14, 13, 18, 18, 0, 18, 27, 5, 15, 4, 29, 0});

			keyTextBox.Dock = DockStyle.Fill;
			keyTextBox.Location = new System.Drawing.Point(0, 0);
			keyTextBox.Multiline = true;
			keyTextBox.Name = StringDecoder.DecodeBitPacked(new byte[]{13, 17, 20, 22, 6, 25, 11, 14, 14, 13, 18, 20, 22, 25, 11, 25, 10, 17, 18, 23, 16, 29, 2, 2, 13, 29, 28, 0});
			keyTextBox.Size = new System.Drawing.Size(301, 91);
			keyTextBox.TabIndex = 10;

			statusLabel.AutoSize = true;
			statusLabel.Location = new System.Drawing.Point(12, 9);
			statusLabel.Name = StringDecoder.DecodeBitPacked(new byte[]{13, 17, 20, 22, 6, 25, 11, 14, 14, 13, 18, 21, 6, 29, 3, 1, 14, 17, 18, 20, 24, 24, 11, 2, 12, 21, 22, 0});
			statusLabel.Size = new System.Drawing.Size(44, 15);
			statusLabel.TabIndex = 1;
			statusLabel.Text = StringDecoder.DecodeBitPacked(new byte[]{10, 13, 26, 6, 2, 29, 3, 5, 7, 8});

			statusTextBox.Location = new System.Drawing.Point(15, 27);
			statusTextBox.Name = StringDecoder.DecodeBitPacked(new byte[]{14, 13, 26, 6, 2, 29, 3, 5, 10, 17, 18, 23, 16, 29, 2, 2, 13, 29, 28, 0});
			statusTextBox.ReadOnly = true;
			statusTextBox.Size = new System.Drawing.Size(301, 23);
			statusTextBox.TabIndex = 2;

			separatorLine.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			separatorLine.BorderStyle = BorderStyle.Fixed3D;
			separatorLine.Location = new System.Drawing.Point(15, 255);
			separatorLine.Margin = new Padding(3, 16, 3, 0);
			separatorLine.Name = StringDecoder.DecodeBitPacked(new byte[]{13, 17, 20, 22, 28, 25, 10, 12, 12, 5, 17, 6, 10, 27, 0});
			separatorLine.Size = new System.Drawing.Size(385, 2);
			separatorLine.TabIndex = 9;

			registerButton.Location = new System.Drawing.Point(322, 211);
			registerButton.Name = StringDecoder.DecodeBitPacked(new byte[]{14, 9, 18, 22, 14, 26, 11, 19, 14, 17, 18, 23, 4, 16, 19, 21, 14, 17, 26, 6, 30, 27, 16});
			registerButton.Size = new System.Drawing.Size(80, 25);
			registerButton.TabIndex = 8;
			registerButton.Text = StringDecoder.DecodeBitPacked(new byte[]{10, 9, 18, 22, 14, 26, 11, 19, 14, 17, 18, 23, 4});
			registerButton.UseVisualStyleBackColor = true;
			registerButton.Click += RegisterButton_Click;

			requestButton.Location = new System.Drawing.Point(322, 84);
			requestButton.Name = StringDecoder.DecodeBitPacked(new byte[]{12, 9, 26, 23, 18, 16, 19, 21, 14, 17, 26, 6, 30, 27, 16});
			requestButton.Size = new System.Drawing.Size(80, 25);
			requestButton.TabIndex = 5;
			requestButton.Text = StringDecoder.DecodeBitPacked(new byte[]{8, 9, 26, 23, 18, 11, 17, 14, 5, 24});
			requestButton.UseVisualStyleBackColor = true;
			requestButton.Click += RequestButton_Click;

			closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			closeButton.Location = new System.Drawing.Point(157, 270);
			closeButton.Margin = new Padding(3, 3, 3, 0);
			closeButton.Name = StringDecoder.DecodeBitPacked(new byte[]{13, 29, 21, 20, 4, 29, 11, 20, 14, 17, 23, 22, 28});
			closeButton.Size = new System.Drawing.Size(100, 25);
			closeButton.TabIndex = 0;
			closeButton.Text = StringDecoder.DecodeBitPacked(new byte[]{9, 29, 5, 16});
			closeButton.UseVisualStyleBackColor = true;
			closeButton.Click += CloseButton_Click;

			buyButton.Location = new System.Drawing.Point(322, 84);
			buyButton.Name = StringDecoder.DecodeBitPacked(new byte[]{14, 13, 18, 22, 28, 25, 2, 2, 14, 21, 26, 7, 8, 27, 27, 14, 0});
			buyButton.Size = new System.Drawing.Size(80, 25);
			buyButton.TabIndex = 6;
			buyButton.Text = StringDecoder.DecodeBitPacked(new byte[]{10, 13, 18, 22, 28, 25, 1, 14, 5, 24, 23, 0});
			buyButton.UseVisualStyleBackColor = true;
			buyButton.Click += BuyButton_Click;

			keyPanel.Controls.Add(keyTextBox);
			keyPanel.Location = new System.Drawing.Point(15, 145);
			keyPanel.Name = StringDecoder.DecodeBitPacked(new byte[]{13, 17, 20, 22, 6, 25, 11, 14, 14, 13, 18, 20, 22, 25, 11, 25, 10, 1, 16, 22, 28, 25, 11, 12, 0});
			keyPanel.Size = new System.Drawing.Size(301, 91);
			keyPanel.TabIndex = 7;

			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(414, 304);
			Controls.Add(keyPanel);
			Controls.Add(closeButton);
			Controls.Add(requestButton);
			Controls.Add(registerButton);
			Controls.Add(separatorLine);
			Controls.Add(statusTextBox);
			Controls.Add(statusLabel);
			Controls.Add(keyLabel);
			Controls.Add(codeTextBox);
			Controls.Add(codeLabel);
			Controls.Add(buyButton);
			Font = new System.Drawing.Font(StringDecoder.DecodeBitPacked(new byte[]{9, 21, 18, 22, 18, 28, 19, 25, 13, 28, 16, 5, 10, 18, 8}), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringDecoder.DecodeBitPacked(new byte[]{13, 17, 20, 22, 6, 25, 11, 14, 14, 13, 18, 20, 18, 27, 19, 6, 13, 29, 3, 6, 30, 28, 19, 13, 0});
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = StringDecoder.DecodeBitPacked(new byte[]{9, 17, 20, 22, 6, 25, 11, 14, 14, 13, 18, 18, 0, 18, 11, 14, 12, 25, 23, 16});
			Load += InfoDialog_Load;

			keyPanel.ResumeLayout(false);
			keyPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
