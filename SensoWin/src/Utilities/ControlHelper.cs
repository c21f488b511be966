using System.Drawing;
using System.Windows.Forms;

namespace SensoWin.Utilities
{
    public static class ControlHelper
    {
        /// <summary>
        /// Removes every control of the collection and disposes it, together with the picture a
        /// PictureBox shows, which disposing the PictureBox leaves alone.
        /// </summary>
        public static void DisposeControls(Control.ControlCollection controls)
        {
            while (controls.Count > 0)
            {
                Control old = controls[0];
                controls.RemoveAt(0);
                PictureBox oldPicture = old as PictureBox;
                if (oldPicture != null && oldPicture.Image != null)
                {
                    Image oldImage = oldPicture.Image;
                    oldPicture.Image = null;
                    oldImage.Dispose();
                }
                old.Dispose();
            }
        }
    }
}
