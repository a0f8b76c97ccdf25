/*
 * Checks what StateProgressBar paints: the fill as wide as Value of Maximum in the bar's colour,
 * the near-white panel past it, and an empty bar.
 */
using System.Drawing;
using Xunit;

namespace PrivoRix
{
    public class StateProgressBarTests
    {
        private static Bitmap Draw(int value)
        {
            using (StateProgressBar bar = new StateProgressBar())
            {
                bar.Size = new Size(102, 20);
                bar.Maximum = 100;
                bar.Value = value;
                bar.ForeColor = Color.Red;
                bar.BackColor = Color.Red;
                Bitmap bitmap = new Bitmap(bar.Width, bar.Height);
                bar.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bar.Size));
                return bitmap;
            }
        }

        [Fact]
        public void FillCoversValueOfMaximum()
        {
            using (Bitmap bitmap = Draw(30))
            {
                // Below the gloss and away from the end lines, the fill is the bar's colour alone.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(15, 14).ToArgb());
                Assert.Equal(Color.FromArgb(251, 251, 251).ToArgb(), bitmap.GetPixel(45, 14).ToArgb());
            }
        }

        [Fact]
        public void EmptyBarDraws()
        {
            using (Bitmap bitmap = Draw(0))
            {
                Assert.Equal(Color.FromArgb(251, 251, 251).ToArgb(), bitmap.GetPixel(15, 14).ToArgb());
            }
        }
    }
}
