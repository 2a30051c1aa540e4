/*
 * Hosts one WPF Image inside the renderer's canvas and keeps it centered on the canvas origin,
 * shifted by a settable offset.
 */
using System.Windows.Controls;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.WpfRenderer
{
   public class ImageRenderer : RendererWithCanvas
   {
      private Vector2 _offset;

      public ImageRenderer(RendererFactory factory, Renderable renderable, Image image, Vector2 offset)
         : base(factory, renderable)
      {
         Image = image;
         SetCanvasContent(image);
         // The Offset setter calls AdjustOffset, which reads Image.Width and Image.Height, so
         // Image has to be assigned before this line.
         Offset = offset;
         StateChanged();
      }

      public Image Image { get; set; }

      public Vector2 Offset
      {
         get { return _offset; }
         set
         {
            _offset = value;
            AdjustOffset();
         }
      }

      public override void StateChanged()
      {
         //do nothing
      }

      public void AdjustOffset()
      {
         // Half the size is subtracted so the image center sits at the canvas origin: a 40-wide
         // image with offset X 0 gets Left -20.
         Image.SetValue(Canvas.LeftProperty, -Image.Width * .5 + _offset.X);
         Image.SetValue(Canvas.TopProperty, -Image.Height * .5 + _offset.Y);
      }
   }
}
