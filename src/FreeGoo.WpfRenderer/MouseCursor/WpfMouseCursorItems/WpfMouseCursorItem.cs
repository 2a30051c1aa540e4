/*
 * Base for one piece of a cursor trail. The constructor sets the element list and path step, then
 * calls BuildGraphics, where subclasses create WPF elements, record them in Elements and add them
 * to the cursor's render target. Draw moves every element to Position only when Position differs
 * from the last drawn point, and ClearGraphics takes them all off the target.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FreeGoo.WpfRenderer.MouseCursor.WpfMouseCursorItems
{
   public abstract class WpfMouseCursorItem
   {
      private Point _drawnPosition;

      private Point _position;

      protected readonly WpfMouseCursor WpfMouseCursor;
      public WpfMouseCursorItem(WpfMouseCursor wpfMouseCursor, int pathStep)
      {
         WpfMouseCursor = wpfMouseCursor;
         PathStep = pathStep;
         Elements = new List<FrameworkElement>();

         // Both points start at (0,0), so Draw does nothing until Position leaves the origin.
         _drawnPosition = new Point();
         _position = new Point(0, 0);
         // BuildGraphics runs from the base constructor, before any subclass constructor body, so
         // subclass fields are not yet set when it runs.
         BuildGraphics();
      }

      public Point Position { get { return _position; } set { _position.X = value.X; _position.Y = value.Y; } }

      protected IList<FrameworkElement> Elements { get; private set; }
      protected int PathStep { get; set; }

      protected abstract void BuildGraphics();

      public void ClearGraphics()
      {
         foreach (var element in Elements)
         {
            WpfMouseCursor.RenderTarget.Children.Remove(element);
         }
         Elements.Clear();
      }

      public void Draw()
      {
         if (_position.X != _drawnPosition.X || _position.Y != _drawnPosition.Y)
         {
            foreach (FrameworkElement element in Elements)
            {
               element.SetValue(Canvas.LeftProperty, Position.X);
               element.SetValue(Canvas.TopProperty, Position.Y);
            }
            _drawnPosition.X = _position.X;
            _drawnPosition.Y = _position.Y;
         }
      }

      protected double GetSize()
      {
         // Size falls off quadratically along the trail: with PathSteps 10, step 0 gives p = 0.9,
         // squared 0.81, size 0.81*MaxSize + 0.19*MinSize; step 9 gives p = 0 and MinSize.
         double p = (double) (WpfMouseCursor.PathSteps - PathStep - 1)/WpfMouseCursor.PathSteps;
         p *= p;
         return p*WpfMouseCursor.MaxSize + (1 - p)*WpfMouseCursor.MinSize;
      }
   }
}
