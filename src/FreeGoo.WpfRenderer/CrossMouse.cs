/*
 * Keeps mouse state in static fields shared across the whole process: a left-button flag and the
 * latest position callback. Move, press and release handlers each replace the callback, and the
 * press and release handlers also set the flag. GetPosition calls the stored callback, or returns
 * (0,0) before any event arrives.
 */
using System;
using System.Windows;

namespace FreeGoo.WpfRenderer
{
    public static class CrossMouse
    {
        private static bool _isLeftButtonDown;
        /// <summary>
        /// A function is stored instead of a point, so the position is worked out against whichever
        /// element the caller passes at query time.
        /// </summary>
        private static Func<UIElement, Point> _getPosition;

        public static bool IsLeftButtonDown
        {
            get { return _isLeftButtonDown; }
            set { _isLeftButtonDown = value; }
        }

        public static Point GetPosition(UIElement relativeTo)
        {
            return _getPosition == null
                ? new Point(0, 0)
                : _getPosition(relativeTo);
        }

        public static void MouseMoved(Func<UIElement, Point> getPosition)
        {
            _getPosition = getPosition;
        }

        public static void MouseLeftButtonDown(Func<UIElement, Point> getPosition)
        {
            IsLeftButtonDown = true;
            _getPosition = getPosition;
        }

        public static void MouseLeftButtonUp(Func<UIElement, Point> getPosition)
        {
            IsLeftButtonDown = false;
            _getPosition = getPosition;
        }
    }
}
