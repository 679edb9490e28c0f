/*
 * Window where the user draws a gesture by holding the right mouse button over a rectangle.
 * Right-down seeds the start point. Each move while the button is held records the screen position
 * and draws a blue segment from the previous point, and right-up records the release point. The
 * collected points stay in the window's lists, and OK and Cancel both just close it.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Graphics = System.Drawing.Graphics;
using Bitmap = System.Drawing.Bitmap;

namespace ZwMouseGestureUI
{
    /// <summary>
    /// Interaction logic for
    /// 自定义鼠标手势配置窗口.xaml
    /// </summary>
    public partial class CustomGesture : Window
    {
        /// <summary>
        /// Screen-coordinate points: one per move with the right button held, plus the release
        /// point. The press point itself is not added.
        /// </summary>
        ArrayList points;
        Point lastPoint;

        /// <summary>
        /// Integer copies of the move points only, truncated by the int casts; for example (10.7,
        /// 4.2) becomes (10, 4).
        /// </summary>
        ArrayList drawPnts;

        DrawingVisual drawVisual;
        Pen pen;

        public CustomGesture()
        {
            InitializeComponent();

            // Must run before any mouse handler, since the handlers add to the lists created here.
            InitializationOptions();

            this.drawVisual = new DrawingVisual();
            this.pen = new Pen(Brushes.Blue, 3);
            this.pen.StartLineCap = PenLineCap.Round;
            this.pen.EndLineCap = PenLineCap.Round;

            // Returns the frame of the resource that is 16 pixels wide, or null. The null check
            // keeps the image's default source when no such frame is found.
            object bitmap = ZwGesture.getResourceIcon("ZWRC_RIGHTARROW", new System.Drawing.Size(16, 16));
            if (bitmap != null)
            {
                this.image_RightArrow.Source = bitmap as ImageSource;
            }
        }   //初始化工作区域

        protected void DrawLine(Point p1, Point p2)
        {
            // RenderOpen replaces the visual's earlier content, so the visual holds only the
            // latest segment.
            using (DrawingContext dc = this.drawVisual.RenderOpen())
            {
                dc.DrawLine(this.pen, p1, p2);
            }
        }
        #region private methods
        public void InitializationOptions()
        {
            points = new ArrayList();
            drawPnts = new ArrayList();
        }

        #endregion

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #region 识别区域的鼠标事件

        private void RecongniseRetang_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.RightButton == MouseButtonState.Pressed)
            {
                // Converted to screen coordinates, so the stored points do not depend on where the
                // rectangle sits in the window.
                Point point = this.RecongniseRectangle.PointToScreen(e.GetPosition(RecongniseRectangle));
                points.Add(point);
                System.Drawing.Point p = new System.Drawing.Point((int)point.X, (int)point.Y);
                this.drawPnts.Add(p);
                Bitmap bmp = new Bitmap((int)(this.RecongniseRectangle.Width), (int)(this.RecongniseRectangle.Height));
                Graphics g = Graphics.FromImage(bmp);
                System.Drawing.Point p1 = new System.Drawing.Point((int)this.lastPoint.X, (int)this.lastPoint.Y);
                System.Drawing.Point p2 = new System.Drawing.Point((int)point.X, (int)point.Y);
                g.DrawLine(System.Drawing.Pens.Black, p1, p2);
                g.Dispose();
                bmp.Dispose();
                this.DrawLine(this.lastPoint, point);
                this.lastPoint = point;
            }
        }

        private void RecongniseRetang_RightDown(object sender, MouseButtonEventArgs e)
        {
            // Only seeds the start of the first segment; the press position is not recorded in
            // either list.
            this.lastPoint = this.RecongniseRectangle.PointToScreen(e.GetPosition(RecongniseRectangle));
        }

        private void RecongniseRetang_RightUp(object sender, MouseButtonEventArgs e)
        {
            Point point = this.RecongniseRectangle.PointToScreen(e.GetPosition(RecongniseRectangle));
            points.Add(point);
        }
        #endregion
    }
}
