/*
 * Tests for the window picker: a borderless target window is shown, the real cursor is moved over
 * it, and the message loop is pumped while the picker's timer tracks it. They check the four
 * numeric boxes, the four outline strips around the target, pausing with the Control key, closing,
 * and where the picker places itself. Private members are reached by reflection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static App.Tests.FormTestHelpers;

namespace App.Tests
{
    public class PickerFormTests : IDisposable
    {
        /// <summary>
        /// No border and manual placement let its Bounds match the rectangle the picker reads;
        /// ShowInTaskbar is off.
        /// </summary>
        private readonly Form target = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, ShowInTaskbar = false };
        private PickerForm picker;

        /// <summary>
        /// Shows a target window at bounds, puts the cursor over it and starts the picker as the
        /// program does.
        /// </summary>
        private void StartOver(Rectangle bounds)
        {
            // The picker starts over no window, as Mono places a CenterScreen form after its Load
            // handler; the next window under the cursor places it.
            Cursor.Position = new Point(0, 0);
            // DeviceDpi is set before the picker is made, in the same order Program.Main uses.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                OsHelper.DeviceDpi = g.DpiX;
            }
            picker = new PickerForm();
            picker.Show();
            target.Bounds = bounds;
            target.Show();
            // Waits until the new bounds have taken effect before the cursor moves.
            PumpUntil(() => target.Bounds == bounds);
            // For (300, 200, 200, 100) the cursor goes to (400, 250), the target's centre.
            Cursor.Position = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        private Rectangle Boxes()
        {
            // The boxes hold decimals and are cast to int so they can be compared with a
            // Rectangle.
            return new Rectangle((int)picker.leftBox.Value, (int)picker.topBox.Value, (int)picker.widthBox.Value, (int)picker.heightBox.Value);
        }

        public void Dispose()
        {
            picker?.Dispose();
            target.Dispose();
        }

        [Fact]
        public void TrackingFillsTheBoxesAndFramesTheWindowUnderTheCursor()
        {
            Rectangle bounds = new Rectangle(300, 200, 200, 100);
            StartOver(bounds);

            Assert.True(PumpUntil(() => Boxes() == bounds));
            Assert.NotEqual(IntPtr.Zero, picker.targetHandle);
            // Each strip stands at its place with its length; Mono keeps a strip at least 2
            // pixels thick.
            OutlineForm top = Field<OutlineForm>(picker, "topOutline");
            OutlineForm left = Field<OutlineForm>(picker, "leftOutline");
            OutlineForm right = Field<OutlineForm>(picker, "rightOutline");
            OutlineForm bottom = Field<OutlineForm>(picker, "bottomOutline");
            // Strips are 2 pixels thick outside the window: the top strip starts at (300 - 2, 200
            // - 2) and is 200 + 2 + 2 = 204 wide.
            Assert.True(PumpUntil(() => top.Location == new Point(298, 198) && top.Width == 204));
            Assert.Equal(new Point(298, 200), left.Location);
            Assert.Equal(100, left.Height);
            Assert.Equal(new Point(500, 200), right.Location);
            // The right strip starts at 300 + 200 = 500 and is 102 tall, running on down beside
            // the bottom strip.
            Assert.Equal(102, right.Height);
            Assert.Equal(new Point(298, 300), bottom.Location);
            Assert.Equal(204, bottom.Width);
            // The picker is centred on x = 300 + 200 / 2 = 400 and sits at 200 + 100 + 2 = 302,
            // just below the bottom strip.
            Assert.Equal(new Point(400 - picker.Width / 2, 302), picker.Location);
        }

        [Fact]
        public void TrackingClampsTheBoxesToTheirLimits()
        {
            StartOver(new Rectangle(300, 200, 200, 100));
            // Pausing stops the timer, so the direct TrackCursor call below is the only update.
            picker.pauseCheckBox.Checked = true;
            picker.leftBox.Maximum = 100;
            picker.topBox.Maximum = 100;

            picker.GetType().GetMethod("TrackCursor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(picker, new object[] { picker, EventArgs.Empty });

            // Left 300 and top 200 are clamped to their maxima of 100; width and height are
            // unchanged.
            Assert.Equal(new Rectangle(100, 100, 200, 100), Boxes());
        }

        [Fact]
        public void EditingABoxMovesTheFrame()
        {
            StartOver(new Rectangle(300, 200, 200, 100));
            PumpUntil(() => Boxes().Width == 200);

            // The right strip moves to 300 + 300 = 600 and the top strip widens to 300 + 4 = 304.
            picker.widthBox.Value = 300;

            Assert.True(PumpUntil(() => Field<OutlineForm>(picker, "rightOutline").Left == 600));
            Assert.Equal(304, Field<OutlineForm>(picker, "topOutline").Width);
        }

        [Fact]
        public void ControlKeyPausesAndResumesTracking()
        {
            StartOver(new Rectangle(300, 200, 200, 100));
            PumpUntil(() => Boxes().Width == 200);
            Timer timer = Field<Timer>(picker, "trackTimer");

            // The overload is chosen by parameter types, so this calls the picker's (object,
            // KeyEventArgs) handler and not Form's protected OnKeyUp(KeyEventArgs).
            picker.GetType().GetMethod("OnKeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(object), typeof(KeyEventArgs) }, null).Invoke(picker, new object[] { picker, new KeyEventArgs(Keys.ControlKey) });
            Assert.True(picker.pauseCheckBox.Checked);
            Assert.False(timer.Enabled);

            target.Bounds = new Rectangle(100, 100, 400, 300);
            Cursor.Position = new Point(150, 150);
            // Pumps the full two seconds, giving a running timer time to pick up the moved target;
            // the width stays 200.
            PumpUntil(() => false);
            Assert.Equal(200, Boxes().Width);

            picker.pauseCheckBox.Checked = false;
            Assert.True(timer.Enabled);
            // Unchecking the box restarts the timer, and the boxes then follow the target's new
            // bounds.
            Assert.True(PumpUntil(() => Boxes() == new Rectangle(100, 100, 400, 300)));
        }

        [Fact]
        public void CloseButtonClosesPickerAndFrameAndKeepsTheRectangle()
        {
            Rectangle bounds = new Rectangle(300, 200, 200, 100);
            StartOver(bounds);
            PumpUntil(() => Boxes() == bounds);
            OutlineForm strip = Field<OutlineForm>(picker, "topOutline");

            Field<Button>(picker, "closeButton").PerformClick();

            Assert.True(PumpUntil(() => picker.IsDisposed && strip.IsDisposed));
            // The boxes keep their values after disposal, which Program.Main relies on when it
            // prints them after Application.Run.
            Assert.Equal(bounds, Boxes());
        }

        [Theory]
        [InlineData(300, 900, 200, 100, "above")] // no room below
        [InlineData(0, 200, 100, 100, "left")] // x clamped at the left edge
        [InlineData(1180, 200, 100, 100, "right")] // x clamped at the right edge
        public void PickerPlacementKeepsItOnTheScreen(int left, int top, int width, int height, string place)
        {
            Rectangle bounds = new Rectangle(left, top, width, height);
            StartOver(bounds);
            Assert.True(PumpUntil(() => Boxes() == bounds));

            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            // The picker goes below at top + height + 2 unless there is no room, and then above at
            // top - picker.Height - 2.
            Assert.Equal(place == "above" ? top - picker.Height - 2 : top + height + 2, picker.Top);
            // x is the centre, left + width / 2 - picker.Width / 2, clamped to the range 0 to
            // screenWidth - picker.Width; for left 0 and width 100 the centre falls below 0, so it
            // becomes 0.
            Assert.Equal(place == "left" ? 0 : place == "right" ? screenWidth - picker.Width : left + width / 2 - picker.Width / 2, picker.Left);
        }
    }
}
