/*
 * Draws a progress bar from stacked translucent gradients instead of the system look. OnPaint
 * works on an off-screen bitmap. It lays down the themed track and a near-white inner panel. Over
 * the filled part it draws a vertical BackColor-ForeColor-BackColor band, a horizontal overlay
 * that darkens the edges, faint white end lines and a gloss over the top 45%. It then copies the
 * bitmap to the screen in one call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PrivoRix
{
    public class StateProgressBar : ProgressBar
    {
        public StateProgressBar()
        {
            // Custom painting is switched on only when visual styles are available; otherwise the
            // native bar draws itself.
            if (ProgressBarRenderer.IsSupported)
            {
                SetStyle(ControlStyles.UserPaint, true);
                // Double buffering, with all painting done in WM_PAINT, avoids flicker from a
                // separate background erase.
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                UpdateStyles();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Image image = new Bitmap(Width, Height))
            {
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    Rectangle barRectangle = new Rectangle(Point.Empty, Size);
                    if (ProgressBarRenderer.IsSupported)
                    {
                        ProgressBarRenderer.DrawHorizontalBar(graphics, barRectangle);
                    }
                    // Shrinks by 2 px per side, so the themed border stays visible around the
                    // near-white fill.
                    barRectangle.Inflate(new Size(-2, -2));
                    SolidBrush solidBrush = new SolidBrush(Color.FromArgb(251, 251, 251));
                    graphics.FillRectangle(solidBrush, barRectangle);
                    solidBrush.Dispose();
                    Rectangle fillRectangle = new Rectangle(Point.Empty, Size);
                    fillRectangle.Inflate(new Size(-1, -1));
                    // Fill width scales the 1 px-inset width by Value/Maximum. For example, a 102
                    // px bar has 100 px inside, and Value 30 of Maximum 100 gives 30 px.
                    fillRectangle.Width = (int)Math.Truncate((double)fillRectangle.Width * Value / Maximum);
                    // LinearGradientBrush throws on a zero-width rectangle, so an empty bar keeps
                    // a 1 px sliver.
                    if (fillRectangle.Width == 0)
                    {
                        fillRectangle.Width = 1;
                    }
                    LinearGradientBrush verticalBrush = new LinearGradientBrush(fillRectangle, BackColor, ForeColor, LinearGradientMode.Vertical);
                    ColorBlend colorBlend = new ColorBlend();
                    // Colour peaks at 55% of the height, giving a bright band just below the
                    // middle.
                    colorBlend.Positions = new float[] { 0f, 0.55f, 1f };
                    colorBlend.Colors = new Color[] { BackColor, ForeColor, BackColor };
                    verticalBrush.InterpolationColors = colorBlend;
                    graphics.FillRectangle(verticalBrush, fillRectangle);
                    verticalBrush.Dispose();
                    LinearGradientBrush horizontalBrush = new LinearGradientBrush(fillRectangle, ForeColor, BackColor, LinearGradientMode.Horizontal);
                    colorBlend = new ColorBlend();
                    // Alpha 200 at both ends and 100 in the middle darkens the left and right
                    // edges over the vertical shading.
                    colorBlend.Positions = new float[] { 0f, 0.35f, 0.65f, 1f };
                    colorBlend.Colors = new Color[]
                    {
                        Color.FromArgb(200, ForeColor),
                        Color.FromArgb(100, BackColor),
                        Color.FromArgb(100, BackColor),
                        Color.FromArgb(200, ForeColor)
                    };
                    horizontalBrush.InterpolationColors = colorBlend;
                    horizontalBrush.GammaCorrection = true;
                    graphics.FillRectangle(horizontalBrush, fillRectangle);
                    horizontalBrush.Dispose();
                    Pen pen = new Pen(Color.FromArgb(80, Color.White));
                    graphics.DrawLine(pen, 1, 1, 1, fillRectangle.Height);
                    graphics.DrawLine(pen, fillRectangle.Width, 1, fillRectangle.Width, fillRectangle.Height);
                    pen.Dispose();
                    // The highlight covers the top 45% of the fill height. For example, a 20 px
                    // bar has an 18 px fill and an 8 px highlight.
                    Rectangle highlightRectangle = new Rectangle(1, 1, fillRectangle.Width, (int)Math.Truncate(fillRectangle.Height * 0.45));
                    LinearGradientBrush highlightBrush = new LinearGradientBrush(highlightRectangle, Color.White, Color.White, LinearGradientMode.Vertical);
                    colorBlend = new ColorBlend();
                    colorBlend.Positions = new float[] { 0f, 0.3f, 1f };
                    colorBlend.Colors = new Color[]
                    {
                        Color.FromArgb(120, Color.White),
                        Color.FromArgb(110, Color.White),
                        Color.FromArgb(80, Color.White)
                    };
                    highlightBrush.InterpolationColors = colorBlend;
                    highlightBrush.GammaCorrection = true;
                    graphics.FillRectangle(highlightBrush, highlightRectangle);
                    highlightBrush.Dispose();
                    // Copying the finished bitmap in one call means a partly drawn frame is never
                    // shown.
                    e.Graphics.DrawImage(image, Point.Empty);
                }
            }
        }
    }
}
