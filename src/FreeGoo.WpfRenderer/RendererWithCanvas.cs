/*
 * Base for renderers that wrap their visual in a private Canvas added to the factory's shared
 * canvas, placed by a rotate-then-translate transform group. SetCanvasContent replaces any earlier
 * canvas and creates the transforms, Update copies the renderable's position and rotation into
 * them, and Delete detaches the canvas. Update needs SetCanvasContent to have run first, since the
 * transforms are created there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.WpfRenderer
{
   public abstract class RendererWithCanvas : Renderer
   {
      public RendererWithCanvas(RendererFactory factory, Renderable renderable) : base(factory, renderable)
      {
      }

      public Canvas Canvas { get; set; }
      protected RotateTransform RotateTransform { get; set; }
      protected TranslateTransform TranslateTransform { get; set; }

      public void SetCanvasContent(FrameworkElement frameworkElement)
      {
         // Delete is virtual, so subclass cleanup also runs before the old canvas is replaced.
         Delete();

         Canvas = new Canvas();
         Canvas.Children.Add(frameworkElement);

         TransformGroup transformGroup = new TransformGroup();
         RotateTransform = new RotateTransform();
         TranslateTransform = new TranslateTransform();

         // Rotation is applied first, about the canvas origin, then the translation, so the visual
         // turns in place before being moved to its position.
         transformGroup.Children.Add(RotateTransform);
         transformGroup.Children.Add(TranslateTransform);

         Canvas.RenderTransform = transformGroup;
         Factory.Canvas.Children.Add(Canvas);
      }

      /// <summary>
      /// Subclasses can override this to place the canvas somewhere other than the renderable's
      /// position.
      /// </summary>
      public virtual Vector2 GetPosition()
      {
         return Renderable.Position;
      }

      public override void Update()
      {
         Vector2 position = GetPosition();
         TranslateTransform.X = position.X;
         TranslateTransform.Y = position.Y;

         // Radians to degrees: a rotation of pi/2 gives 90.
         RotateTransform.Angle = Renderable.Rotation * 360/ (2 * System.Math.PI);
      }

      public override void Delete()
      {
         if (Canvas != null)
         {
            Factory.Canvas.Children.Remove(Canvas);
            Canvas = null;
         }
      }
   }
}
