/*
 * A borderless, topmost form kept off the taskbar, whose only child is a docked PictureBox painted
 * solid red. PickerForm uses four of these, each sized one pixel thick, as the edges of an
 * outline.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public class OutlineForm : Form
    {
        private Container components;
        internal PictureBox fillPicture;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The Bitmap is created in OnFormLoad and owned by this form, so it is disposed here.
            if (disposing && fillPicture.Image != null)
            {
                fillPicture.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            fillPicture = new PictureBox();
            ((ISupportInitialize)fillPicture).BeginInit();
            SuspendLayout();
            fillPicture.Dock = DockStyle.Fill;
            fillPicture.Location = new Point(0, 0);
            fillPicture.Name = StringDecoder.DecodeBitPacked(new byte[] { 13, 17, 20, 22, 28, 25, 10, 16, 13, 5, 17, 23, 8, 29, 11, 18, 12, 21, 1, 6, 30, 30, 0 });
            fillPicture.Size = new Size(135, 0);
            fillPicture.TabIndex = 0;
            fillPicture.TabStop = false;
            fillPicture.Paint += new PaintEventHandler(OnFillPaint);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(135, 0);
            Controls.Add(fillPicture);
            Font = new Font(StringDecoder.DecodeBitPacked(new byte[] { 9, 21, 18, 22, 18, 28, 19, 25, 13, 28, 16, 5, 10, 18, 8 }), 9, FontStyle.Regular, GraphicsUnit.Point, 128);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringDecoder.DecodeBitPacked(new byte[] { 14, 29, 20, 22, 28, 25, 3, 15, 14, 29, 6, 6, 18, 27, 19, 5, 8, 25, 23, 23, 4, 27, 8 });
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Load += new EventHandler(OnFormLoad);
            ((ISupportInitialize)fillPicture).EndInit();
            ResumeLayout(false);
        }

        public OutlineForm()
        {
            InitializeComponent();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            fillPicture.Image = new Bitmap(fillPicture.Width, fillPicture.Height);
        }

        private void OnFillPaint(object sender, PaintEventArgs e)
        {
            // Fills the whole client area red on every paint, whatever Image holds.
            e.Graphics.FillRectangle(Brushes.Red, ClientRectangle);
        }
    }
}
