/*
 * Turns a System.Drawing image into a COM IPictureDisp. It reaches AxHost's protected static
 * conversion through a subclass and casts the result to the stdole interface; no instance is
 * needed to convert.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Branovex.Library.WinForms
{
    /// <summary>
    /// Converts an Image into an IPictureDisp
    /// </summary>
    public class IconConverter : AxHost
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public IconConverter()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// Converts an Image into an IPictureDisp
        /// </summary>
        public static stdole.IPictureDisp GetIPictureDispFromImage(Image image)
        {
            return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
        }
    }
}
