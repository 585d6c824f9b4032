using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    /// <summary>
    /// PictureBox that can turn one colour of its image transparent.
    /// </summary>
    public class SymelorPictureBox : PictureBox
    {
        /// <summary>
        /// Copy made by the last SetTransparency call, released by the next one.
        /// </summary>
        private Bitmap m_TransparentCopy;

        /// <summary>
        /// Colour that SetTransparency makes transparent.
        /// </summary>
        public Color ImageTransparentColor { get; set; }

        /// <summary>
        /// Replaces Image by a copy in which every ImageTransparentColor pixel is transparent.
        /// Does nothing when there is no image or no colour.
        /// </summary>
        public void SetTransparency()
        {
            if (Image == null || ImageTransparentColor.IsEmpty)
                return;

            Bitmap bmp = new Bitmap(Image);
            bmp.MakeTransparent(ImageTransparentColor);
            Image = bmp;

            if (m_TransparentCopy != null)
                m_TransparentCopy.Dispose();
            m_TransparentCopy = bmp;
        }

        /// <summary>
        /// Public access to PictureBox's explicit ISupportInitialize.BeginInit.
        /// </summary>
        public void BeginInit()
        {
            ((ISupportInitialize)this).BeginInit();
        }

        /// <summary>
        /// Public access to PictureBox's explicit ISupportInitialize.EndInit.
        /// </summary>
        public void EndInit()
        {
            ((ISupportInitialize)this).EndInit();
        }
    }
}
