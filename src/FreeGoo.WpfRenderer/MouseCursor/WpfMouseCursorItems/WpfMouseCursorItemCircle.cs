/*
 * Draws a trail item as a white disc with a black disc 4 units smaller on top, leaving a 2-unit
 * white ring. Each ellipse is shifted by half its size so its center lands on the item's Position.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using FreeGoo.WpfRenderer.Constants;

namespace FreeGoo.WpfRenderer.MouseCursor.WpfMouseCursorItems
{
   public class WpfMouseCursorItemCircle : WpfMouseCursorItem
   {
      public WpfMouseCursorItemCircle(WpfMouseCursor wpfMouseCursor, int pathStep) : base(wpfMouseCursor, pathStep)
      {
      }

      protected override void BuildGraphics()
      {
         Ellipse whiteEllipse = new Ellipse();

         var size = GetSize();

         whiteEllipse.Width = size;
         whiteEllipse.Height = size;
         whiteEllipse.RenderTransform = new TranslateTransform {X = -size / 2, Y = -size / 2};
         whiteEllipse.SetValue(Canvas.ZIndexProperty, 0);
         whiteEllipse.Fill = BrushConstants.White;

         Elements.Add(whiteEllipse);
         WpfMouseCursor.RenderTarget.Children.Add(whiteEllipse);

         Ellipse blackEllipse = new Ellipse();
         // Shrinking by 4 leaves a ring 2 units wide on each side.
         size = size - 4;
         blackEllipse.Width = size;
         blackEllipse.Height = size;
         blackEllipse.RenderTransform = new TranslateTransform { X = -size / 2, Y = -size / 2 };
         blackEllipse.Fill = BrushConstants.Black;
         // Z index 10 keeps the black disc above the white one at 0.
         blackEllipse.SetValue(Canvas.ZIndexProperty, 10);

         Elements.Add(blackEllipse);
         WpfMouseCursor.RenderTarget.Children.Add(blackEllipse);

         // The drawn position is still (0,0), so the first Draw moves both ellipses to (90,90).
         Position = new Point(90, 90);
      }
   }
}
