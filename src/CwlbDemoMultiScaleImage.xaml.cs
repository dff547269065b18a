/*
 * Deep Zoom viewer: it loads a tile source placed beside the XAP file, zooms with the mouse wheel
 * about the cursor, and pans by dragging. The mouse handlers share the press position, the last
 * cursor position and the viewport origin at press time. _dZoom keeps the absolute zoom because
 * ZoomAboutLogicalPoint expects a relative factor. MotionFinished shows the resulting viewport
 * values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace QuasaRa.Samples
{
    public partial class CwlbDemoMultiScaleImage : UserControl
    {
        public CwlbDemoMultiScaleImage()
        {
            InitializeComponent();

            string strDZConfigLocation = Application.Current.Host.Source.AbsoluteUri;
            // Cuts the XAP URI after its last slash and appends the file name, for example
            // ".../ClientBin/App.xap" becomes ".../ClientBin/dzc_output.xml".
            strDZConfigLocation = string.Format("{0}/{1}", strDZConfigLocation.Substring(0, strDZConfigLocation.LastIndexOf("/")), "dzc_output.xml");

            _msiDemo.Source = new DeepZoomImageTileSource(new Uri(strDZConfigLocation));
        }

        /// <summary>
        /// Absolute zoom level. Zoom keeps it between 0.1 and 100, and the start of each drag sets
        /// it again from the viewport width.
        /// </summary>
        private double _dZoom = 1.0;
        private bool _bDragging = false;
        private bool _bMouseDown = false;
        private Point _ptLastMouseDown = new Point();
        private Point _ptLastMouse = new Point();
        private Point _ptLastMouseView = new Point();

        /// <summary>
        /// Clamps the target and passes the ratio to the current zoom. For example, from 1.0 to
        /// 1.25 gives a factor of 1.25, and a target of 200 is clamped to 100.
        /// </summary>
        private void Zoom(double dNewZoom, Point ptViewPoint)
        {
            if (dNewZoom < 0.1) { dNewZoom = 0.1; }
            if (dNewZoom > 100) { dNewZoom = 100.0; }
            _msiDemo.ZoomAboutLogicalPoint(dNewZoom / _dZoom, ptViewPoint.X, ptViewPoint.Y);
            _dZoom = dNewZoom;
        }

        private void MultiScaleImage_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            double dNewZoom = _dZoom;
            e.Handled = true;

            // Each wheel notch changes the zoom by a factor of 1.25 in either direction; the size
            // of Delta is ignored.
            if (e.Delta < 0)
            {
                dNewZoom /= 1.25;
            }
            else
            {
                dNewZoom *= 1.25;
            }

            // Zooms about the last cursor position recorded by MouseMove, converted to logical
            // image coordinates.
            Zoom(dNewZoom, _msiDemo.ElementToLogicalPoint(_ptLastMouse));
        }

        private void MultiScaleImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _ptLastMouseDown = e.GetPosition(_msiDemo);
            _ptLastMouseView = _msiDemo.ViewportOrigin;
            _bMouseDown = true;
            // Capturing the mouse keeps move and button-up events arriving when the cursor leaves
            // the control during a drag.
            _msiDemo.CaptureMouse();
        }

        private void MultiScaleImage_MouseMove(object sender, MouseEventArgs e)
        {
            _ptLastMouse = e.GetPosition(_msiDemo);

            // On the first move after a press, dragging starts and _dZoom is set again from the
            // current viewport. For example, a ViewportWidth of 0.5 gives a zoom of 2.
            if (_bMouseDown && !_bDragging)
            {
                _bDragging = true;
                _dZoom = 1 / _msiDemo.ViewportWidth;
            }

            if (_bDragging)
            {
                Point ptNewViewpointOrigin = _ptLastMouseView;

                // Pixel distance is converted to logical units relative to the image width. For
                // example, with ActualWidth 500 and ViewportWidth 0.5, dragging 100 px to the left
                // moves the origin by 0.1. Because the offset is always measured from the origin
                // saved at press time, errors do not add up between moves.
                ptNewViewpointOrigin.X += (_ptLastMouseDown.X - _ptLastMouse.X) / _msiDemo.ActualWidth * _msiDemo.ViewportWidth;
                ptNewViewpointOrigin.Y += (_ptLastMouseDown.Y - _ptLastMouse.Y) / _msiDemo.ActualWidth * _msiDemo.ViewportWidth;
                _msiDemo.ViewportOrigin = ptNewViewpointOrigin;
            }
        }

        private void MultiScaleImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _bDragging = false;
            _bMouseDown = false;
            _msiDemo.ReleaseMouseCapture();
        }

        private void MultiScaleImage_MotionFinished(object sender, RoutedEventArgs e)
        {
            // N4 and N8 give four and eight decimal places.
            _tbViewportOrigin.Text = string.Format("X: {0:N4} / Y: {1:N4}", _msiDemo.ViewportOrigin.X, _msiDemo.ViewportOrigin.Y);
            _tbViewportWidth.Text = string.Format("{0:N8}", _msiDemo.ViewportWidth);
            _tbZoom.Text = string.Format("{0:N8}", _dZoom);
        }
    }
}
