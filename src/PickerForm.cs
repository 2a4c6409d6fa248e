/*
 * Lets the user point at a window and read or edit its screen rectangle. A timer runs TrackCursor,
 * which finds the window under the cursor and skips the picker and its outline forms. It copies
 * that window's bounds into four number boxes, moves the picker next to the window and redraws the
 * outline. Editing a box runs OnBoundsChanged, which rebuilds selection from the boxes. Releasing
 * Ctrl toggles the pause box, which stops or restarts the timer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace App
{
    public partial class PickerForm : Form
    {
        private const int DesignWidth = 736;

        /// <summary>
        /// Last window found under the cursor; zero until TrackCursor picks one.
        /// </summary>
        internal IntPtr targetHandle = IntPtr.Zero;
        /// <summary>
        /// Picked rectangle in screen coordinates; TrackCursor compares each new reading with it so
        /// an unchanged window causes no update.
        /// </summary>
        private OutputId selection = new OutputId();
        private OutlineForm topOutline = new OutlineForm();
        private OutlineForm leftOutline = new OutlineForm();
        private OutlineForm rightOutline = new OutlineForm();

        private OutlineForm bottomOutline = new OutlineForm();
        private Container components;
        private Timer trackTimer;
        private Button closeButton;
        private Label xLabel;
        private Label yLabel;
        internal NumericUpDown leftBox;

        internal NumericUpDown topBox;
        internal NumericUpDown widthBox;
        internal NumericUpDown heightBox;
        internal Label promptLabel;
        internal Label widthLabel;
        internal CheckBox pauseCheckBox;

        public PickerForm()
        {
            InitializeComponent();
            // AppliedDpi is cleared before ApplyScale runs with the device DPI.
            OsHelper.AppliedDpi = 0;
            ApplyScale((int)OsHelper.DeviceDpi);
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // 100 ms samples the cursor ten times a second.
            trackTimer.Interval = 100;
            topOutline.Show();
            leftOutline.Show();
            rightOutline.Show();
            bottomOutline.Show();
            // One sample runs at once so the outline is placed before the first tick.
            TrackCursor(null, null);
            // An all-zero selection means nothing was picked, so the outline strips are shrunk to
            // nothing instead of showing at their designed size.
            if (selection.Left == 0 && selection.Top == 0 && selection.Right == 0 && selection.Bottom == 0)
            {
                leftOutline.Size = new Size(0, 0);
                topOutline.Size = new Size(0, 0);
                rightOutline.Size = new Size(0, 0);
                bottomOutline.Size = new Size(0, 0);
            }
            trackTimer.Start();
            // A failure setting Opacity is swallowed so loading still finishes; the timer is
            // already running by then.
            try
            {
                Opacity = 0.9;
            }
            catch
            {
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            trackTimer.Stop();
        }

        private void TrackCursor(object sender, EventArgs e)
        {
            NativePoint point = default(NativePoint);
            IntPtr handle;
            var bounds = default(OutputId);
            IntPtr buffer;
            int size;
            int x;
            int y;
            point.X = Cursor.Position.X;
            point.Y = Cursor.Position.Y;
            handle = Gdi32Native.WindowFromPoint(point);
            if (handle == IntPtr.Zero)
            {
                return;
            }
            // Skips the picker, each outline form and its picture, and any point inside the
            // picker's bounds; otherwise hovering the picker would select the picker itself.
            if (handle == Handle || handle == leftOutline.Handle || handle == leftOutline.fillPicture.Handle ||
                handle == topOutline.Handle || handle == topOutline.fillPicture.Handle || handle == rightOutline.Handle ||
                handle == rightOutline.fillPicture.Handle || handle == bottomOutline.Handle || handle == bottomOutline.fillPicture.Handle ||
                point.X >= Location.X && point.X <= Location.X + Width &&
                point.Y >= Location.Y && point.Y <= Location.Y + Height)
            {
                return;
            }
            targetHandle = handle;
            // This rectangle is the fallback if the frame-bounds query below fails.
            Gdi32Native.GetWindowRect(handle, out bounds);
            // Desktop Window Manager frame bounds are only queried on major version 6 or later; on
            // older systems the rectangle from Gdi32Native.GetWindowRect is kept.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                buffer = IntPtr.Zero;
                size = Marshal.SizeOf(typeof(OutputId));
                try
                {
                    buffer = Marshal.AllocCoTaskMem(size);
                    // The buffer is sized for OutputId and copied into bounds only on a return of
                    // 0.
                    if (DwmInterop.QueryWindowAttribute(handle, DwmAttribute.ExtendedFrameBounds, buffer, Convert.ToUInt32(size)) == 0)
                    {
                        bounds = (OutputId)Marshal.PtrToStructure(buffer, typeof(OutputId));
                    }
                }
                finally
                {
                    if (buffer != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(buffer);
                    }
                }
            }
            // An unchanged window returns early, so the boxes are not reset and the picker is not
            // re-activated on every tick.
            if (selection.Top == bounds.Top && selection.Left == bounds.Left && selection.Right == bounds.Right && selection.Bottom == bounds.Bottom)
            {
                return;
            }
            selection = bounds;
            // Each handler is detached while its box is set, so OnBoundsChanged cannot rebuild
            // selection from half-updated boxes. Left and top are clamped to the box range. For
            // example, Left -8 becomes 0 under the default Minimum.
            leftBox.ValueChanged -= new EventHandler(OnBoundsChanged);
            leftBox.Value = Math.Min(Math.Max(bounds.Left, leftBox.Minimum), leftBox.Maximum);
            leftBox.ValueChanged += new EventHandler(OnBoundsChanged);
            topBox.ValueChanged -= new EventHandler(OnBoundsChanged);
            topBox.Value = Math.Min(Math.Max(bounds.Top, topBox.Minimum), topBox.Maximum);
            topBox.ValueChanged += new EventHandler(OnBoundsChanged);
            widthBox.ValueChanged -= new EventHandler(OnBoundsChanged);
            // Width and height are only capped at the boxes' Maximum of 99999.
            widthBox.Value = Math.Min(bounds.Right - bounds.Left, widthBox.Maximum);
            widthBox.ValueChanged += new EventHandler(OnBoundsChanged);
            heightBox.ValueChanged -= new EventHandler(OnBoundsChanged);
            heightBox.Value = Math.Min(bounds.Bottom - bounds.Top, heightBox.Maximum);
            heightBox.ValueChanged += new EventHandler(OnBoundsChanged);
            // Centres the picker 2 px below the window. For a window with Left 100, Right 500 and
            // Bottom 300, a picker 275 wide gets x = 100 + 200 - 137 = 163 and y = 302.
            x = selection.Left + (selection.Right - selection.Left) / 2 - Width / 2;
            y = selection.Bottom + 2;
            // If the picker would pass the bottom of the primary screen, it goes above the window
            // instead, using the clamped top value.
            if (y + Height > Screen.PrimaryScreen.Bounds.Height)
            {
                y = (int)topBox.Value - Height - 2;
            }
            // Keeps x between 0 and the primary screen width minus the picker width.
            if (x < 0)
            {
                x = 0;
            }
            else if (x + Width > Screen.PrimaryScreen.Bounds.Width)
            {
                x = Screen.PrimaryScreen.Bounds.Width - Width;
            }
            Location = new Point(x, y);
            Activate();
            UpdateOutline(true);
        }

        /// <summary>
        /// Lays four one-pixel strips around selection; when reset is true, each strip is first
        /// hidden and zeroed. For (100,50)-(300,150): top at (98,48) and 204x1, left at (98,50) and
        /// 1x100, right at (300,50) and 1x102, bottom at (98,150) and 204x1.
        /// </summary>
        private void UpdateOutline(bool reset)
        {
            if (reset)
            {
                leftOutline.Visible = false;
                leftOutline.Size = new Size(0, 0);
                topOutline.Visible = false;
                topOutline.Size = new Size(0, 0);
                rightOutline.Visible = false;
                rightOutline.Size = new Size(0, 0);
                bottomOutline.Visible = false;
                bottomOutline.Size = new Size(0, 0);
            }
            topOutline.Location = new Point(selection.Left - 2, selection.Top - 2);
            topOutline.Size = new Size(selection.Right - selection.Left + 4, 1);
            leftOutline.Location = new Point(selection.Left - 2, selection.Top);
            leftOutline.Size = new Size(1, selection.Bottom - selection.Top);
            rightOutline.Location = new Point(selection.Right, selection.Top);
            rightOutline.Size = new Size(1, selection.Bottom - selection.Top + 2);
            bottomOutline.Location = new Point(selection.Left - 2, selection.Bottom);
            bottomOutline.Size = new Size(selection.Right - selection.Left + 4, 1);
            leftOutline.Visible = true;
            topOutline.Activate();
            topOutline.Visible = true;
            leftOutline.Activate();
            rightOutline.Visible = true;
            rightOutline.Activate();
            bottomOutline.Visible = true;
            bottomOutline.Activate();
            // Focus goes back to the picker after the outlines are activated, so its keys keep
            // working.
            Focus();
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            trackTimer.Stop();
            topOutline.Close();
            leftOutline.Close();
            rightOutline.Close();
            bottomOutline.Close();
            // The boxes, not the last tracked window, decide the final selection; left 10 with
            // width 200 gives Right 210.
            selection.Left = (int)leftBox.Value;
            selection.Top = (int)topBox.Value;
            selection.Right = (int)(leftBox.Value + widthBox.Value);
            selection.Bottom = (int)(topBox.Value + heightBox.Value);
            Close();
        }

        private void OnBoundsChanged(object sender, EventArgs e)
        {
            selection.Left = (int)leftBox.Value;
            selection.Top = (int)topBox.Value;
            selection.Right = (int)(leftBox.Value + widthBox.Value);
            selection.Bottom = (int)(topBox.Value + heightBox.Value);
            UpdateOutline(false);
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                // Flipping the check box raises CheckedChanged, and OnPauseChanged then stops or
                // restarts the timer.
                pauseCheckBox.Checked = !pauseCheckBox.Checked;
            }
        }

        private void OnPauseChanged(object sender, EventArgs e)
        {
            // Checked means paused, so the timer runs only while the box is clear.
            trackTimer.Enabled = !pauseCheckBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the timer's Tick to TrackCursor and each number box's
        /// ValueChanged to OnBoundsChanged. KeyPreview lets the form see Ctrl before the focused
        /// control does.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            trackTimer = new Timer(components);
            closeButton = new Button();
            promptLabel = new Label();
            leftBox = new NumericUpDown();
            topBox = new NumericUpDown();
            widthBox = new NumericUpDown();
            heightBox = new NumericUpDown();
            xLabel = new Label();
            widthLabel = new Label();
            yLabel = new Label();
            pauseCheckBox = new CheckBox();
            ((ISupportInitialize)leftBox).BeginInit();
            ((ISupportInitialize)topBox).BeginInit();
            ((ISupportInitialize)widthBox).BeginInit();
            ((ISupportInitialize)heightBox).BeginInit();
            SuspendLayout();
            trackTimer.Tick += TrackCursor;
            closeButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            closeButton.Location = new Point(136, 50);
            closeButton.Margin = new Padding(3, 7, 1, 3);
            closeButton.Name = StringDecoder.DecodeBitPacked(new byte[] { 13, 29, 21, 20, 4, 29, 11, 20, 14, 17, 23, 22, 28 });
            closeButton.Size = new Size(139, 25);
            closeButton.TabIndex = 0;
            closeButton.Text = StringDecoder.DecodeBitPacked(new byte[] { 9, 29, 5, 16 });
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new EventHandler(OnCloseButtonClick);
            promptLabel.AutoSize = true;
            promptLabel.Location = new Point(0, 0);
            promptLabel.Margin = new Padding(1, 0, 0, 1);
            promptLabel.Name = StringDecoder.DecodeBitPacked(new byte[] { 13, 17, 23, 22, 6, 24, 11, 20, 13, 5, 23, 22, 28, 19, 3, 1, 12, 9, 18, 22, 24 });
            promptLabel.Size = new Size(61, 15);
            promptLabel.TabIndex = 1;
            promptLabel.Text = StringDecoder.DecodeBitPacked(new byte[] { 9, 17, 23, 22, 6, 24, 11, 20, 13, 5, 23, 22, 28, 14, 16 });
            leftBox.Location = new Point(3, 17);
            leftBox.Maximum = 99999;
            leftBox.Margin = new Padding(1, 1, 1, 3);
            leftBox.Name = StringDecoder.DecodeBitPacked(new byte[] { 13, 17, 23, 22, 6, 24, 11, 20, 13, 5, 23, 22, 28, 22, 2, 14, 14, 21, 22, 22, 10, 28, 19, 9, 12, 13, 10, 23, 0, 17, 3, 15, 14, 29, 23, 0 });
            leftBox.Size = new Size(55, 23);
            leftBox.TabIndex = 2;
            leftBox.ValueChanged += new EventHandler(OnBoundsChanged);
            topBox.Location = new Point(73, 17);
            topBox.Maximum = 99999;
            topBox.Margin = new Padding(1, 3, 1, 3);
            topBox.Name = StringDecoder.DecodeBitPacked(new byte[] { 13, 17, 23, 22, 6, 24, 11, 20, 13, 5, 23, 22, 28, 22, 10, 14, 14, 21, 22, 22, 10, 28, 19, 9, 12, 13, 10, 23, 0, 17, 3, 15, 14, 29, 23, 0 });
            topBox.Size = new Size(55, 23);
            topBox.TabIndex = 4;
            topBox.ValueChanged += new EventHandler(OnBoundsChanged);
            widthBox.Location = new Point(144, 17);
            widthBox.Maximum = 99999;
            widthBox.Margin = new Padding(15, 1, 1, 3);
            widthBox.Name = StringDecoder.DecodeBitPacked(new byte[] { 14, 13, 20, 23, 20, 25, 10, 23, 9, 25, 26, 22, 26, 25, 11, 18, 13, 5, 17, 21, 10, 28, 2, 4, 13, 29, 27, 22, 28 });
            widthBox.Size = new Size(55, 23);
            widthBox.TabIndex = 6;
            widthBox.ValueChanged += new EventHandler(OnBoundsChanged);
            heightBox.Location = new Point(217, 17);
            heightBox.Maximum = 99999;
            heightBox.Margin = new Padding(1, 3, 1, 3);
            heightBox.Name = StringDecoder.DecodeBitPacked(new byte[] { 14, 13, 20, 23, 20, 25, 10, 8, 9, 25, 26, 22, 26, 25, 11, 18, 13, 5, 17, 21, 10, 28, 2, 4, 13, 29, 27, 22, 28 });
            heightBox.Size = new Size(55, 23);
            heightBox.TabIndex = 8;
            heightBox.ValueChanged += new EventHandler(OnBoundsChanged);
            xLabel.AutoSize = true;
            xLabel.Location = new Point(60, 19);
            xLabel.Margin = new Padding(1, 0, 1, 0);
            xLabel.Name = StringDecoder.DecodeBitPacked(new byte[] { 13, 17, 16, 22, 4, 25, 11, 12, 6, 4 });
            xLabel.Size = new Size(11, 15);
            xLabel.TabIndex = 3;
            xLabel.Text = StringDecoder.DecodeBitPacked(new byte[] { 5, 16 });
            widthLabel.AutoSize = true;
            widthLabel.Location = new Point(141, 0);
            widthLabel.Margin = new Padding(3, 0, 3, 1);
            widthLabel.Name = StringDecoder.DecodeBitPacked(new byte[] { 14, 13, 20, 23, 20, 25, 10, 12, 12, 5, 17, 6, 10, 27, 0 });
            widthLabel.Size = new Size(36, 15);
            widthLabel.TabIndex = 5;
            widthLabel.Text = StringDecoder.DecodeBitPacked(new byte[] { 10, 13, 20, 23, 20, 25, 9, 26, 0 });
            yLabel.AutoSize = true;
            yLabel.Location = new Point(201, 19);
            yLabel.Margin = new Padding(1, 0, 1, 0);
            yLabel.Name = StringDecoder.DecodeBitPacked(new byte[] { 13, 17, 16, 22, 4, 25, 11, 12, 6, 8 });
            yLabel.Size = new Size(14, 15);
            yLabel.TabIndex = 7;
            yLabel.Text = StringDecoder.DecodeBitPacked(new byte[] { 15, 0 });
            pauseCheckBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            pauseCheckBox.AutoSize = true;
            pauseCheckBox.Location = new Point(3, 54);
            pauseCheckBox.Name = StringDecoder.DecodeBitPacked(new byte[] { 13, 17, 23, 22, 6, 26, 26, 3, 13, 1, 18, 22, 6, 26, 26, 2, 13, 29, 28, 0 });
            pauseCheckBox.Size = new Size(114, 19);
            pauseCheckBox.TabIndex = 9;
            pauseCheckBox.Text = StringDecoder.DecodeBitPacked(new byte[] { 9, 17, 23, 22, 6, 26, 25, 0, 5, 1, 1, 23, 8, 28, 19, 12, 4, 1, 5, 22, 10, 30, 9, 9, 0 });
            pauseCheckBox.UseVisualStyleBackColor = true;
            pauseCheckBox.CheckedChanged += new EventHandler(OnPauseChanged);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(275, 75);
            Controls.Add(pauseCheckBox);
            Controls.Add(closeButton);
            Controls.Add(yLabel);
            Controls.Add(widthLabel);
            Controls.Add(xLabel);
            Controls.Add(heightBox);
            Controls.Add(widthBox);
            Controls.Add(topBox);
            Controls.Add(leftBox);
            Controls.Add(promptLabel);
            Font = new Font(StringDecoder.DecodeBitPacked(new byte[] { 9, 21, 18, 22, 18, 28, 19, 25, 13, 28, 16, 5, 10, 18, 8 }), 9, FontStyle.Regular, GraphicsUnit.Point, 128);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Name = StringDecoder.DecodeBitPacked(new byte[] { 14, 29, 20, 22, 28, 25, 3, 15, 14, 29, 9, 22, 10, 29, 3, 20, 13, 5, 23, 6, 14, 17, 19, 15, 14, 9, 22, 16 });
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Load += new EventHandler(OnFormLoad);
            KeyUp += new KeyEventHandler(OnKeyUp);
            FormClosing += new FormClosingEventHandler(OnFormClosing);
            ((ISupportInitialize)leftBox).EndInit();
            ((ISupportInitialize)topBox).EndInit();
            ((ISupportInitialize)widthBox).EndInit();
            ((ISupportInitialize)heightBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
