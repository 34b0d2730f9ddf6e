/*
 * Pairs a System.Drawing Image with a string id, and cells compare these ids instead of pixels.
 * Each instance owns its image: CopyOf disposes the current image and stores a clone of the
 * source's, and Dispose disposes it once.
 */
using System;
using System.Drawing;

namespace SysaZa.Controls
{
    public class _ST_Image : IDisposable
    {
        bool bDisposed = false;
        string sId = "";
        Image image = null;

        public _ST_Image()
        {
        }

        /// <summary>
        /// Stores the given image without cloning it, so this instance disposes that object when it
        /// is disposed.
        /// </summary>
        public _ST_Image(Image _image, string _sId)
        {
            image = _image;
            Id = _sId;
        }

        /// <summary>
        /// A source with no image leaves this instance with a null image, and the id is always
        /// copied, even when no image is copied.
        /// </summary>
        public void CopyOf(_ST_Image _stImage)
        {
            if (image != null)
            {
                image.Dispose();
                image = null;
            }

            if (_stImage.Image != null)
            {
                image = (Image)_stImage.Image.Clone();
            }

            Id = _stImage.Id;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool _bDisposing)
        {
            if (!bDisposed)
            {
                if (_bDisposing)
                {
                    if (image != null)
                    {
                        image.Dispose();
                    }
                }

                bDisposed = true;
            }
        }

        public string Id
        {
            set
            {
                sId = value;
            }
            get
            {
                return sId;
            }
        }

        public Image Image
        {
            set
            {
                image = value;
            }
            get
            {
                return image;
            }
        }

        /// <summary>
        /// Width and Height read the underlying image directly and throw NullReferenceException
        /// while no image is set.
        /// </summary>
        public int Width
        {
            get
            {
                return image.Width;
            }
        }

        public int Height
        {
            get
            {
                return image.Height;
            }
        }
    }
}
