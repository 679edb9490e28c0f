using ZwMouseGestureUI.Properties;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Controls;

namespace ZwMouseGestureUI
{
    /// <summary>
    /// One list row: the gesture name, its command, and IsAdded, which decides whether save writes
    /// the row and is also written as IsUse.
    /// </summary>
    class ZwGesture
    {
        /// <summary>
        /// The tooltip argument is stored in Operate; Tooltip stays null.
        /// </summary>
        public ZwGesture(string name, string cmd, string tooltip, bool added = true)
        {
            Name = name;
            Command = cmd;
            IsAdded = added;
            Operate = tooltip;
        }

        public string Name
        {
            get;
            set;
        }

        public string Command
        {
            get;
            set;
        }

        public string Operate
        {
            get;
            set;
        }

        public string Tooltip
        {
            get;
            set;
        }

        public bool IsAdded
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the first icon or bitmap frame whose pixel width equals icoSize.Width, or null
        /// when the resource is missing, of another type, or has no such frame. Callers cast the
        /// result to ImageSource.
        /// </summary>
        public static object getResourceIcon(string icoName, System.Drawing.Size icoSize)
        {
            var imageObj = ZwMouseGestureRes.ResourceManager.GetObject(icoName, ZwMouseGestureRes.Culture);

            if (imageObj != null && (imageObj is System.Drawing.Icon || imageObj is System.Drawing.Bitmap))
            {
                Stream m = new MemoryStream();
                if (imageObj is System.Drawing.Icon)
                {
                    (imageObj as System.Drawing.Icon).Save(m);
                }
                else if (imageObj is System.Drawing.Bitmap)
                {
                    (imageObj as System.Drawing.Bitmap).Save(m, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                // The decoder reads from the current position, which Save left at the end.
                m.Position = 0;
                System.Windows.Media.Imaging.BitmapDecoder decoder = System.Windows.Media.Imaging.BitmapDecoder.Create(m, System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.Default);
                foreach (System.Windows.Media.Imaging.BitmapFrame frame in decoder.Frames)
                {
                    // Only width is compared, e.g. 16 picks a 16-pixel frame whatever its height.
                    if(icoSize.Width== frame.Width)
                    {
                        return frame;
                    }                    
                }
            }

            return null;
        }
    }
}
