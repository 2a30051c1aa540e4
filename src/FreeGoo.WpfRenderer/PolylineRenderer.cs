/*
 * Draws a body's geometry outline as a polyline inside the renderer's canvas, optionally closing
 * it with a segment to the local origin and filling it red when the body is deadly.
 */
using System.Windows;
using System.Windows.Shapes;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.WpfRenderer.Constants;

namespace FreeGoo.WpfRenderer
{
   public class PolylineRenderer : RendererWithCanvas
   {
      public PolylineRenderer(RendererFactory factory, BodyRenderable bodyRenderable, bool addReturnStroke)
         : base(factory, bodyRenderable)
      {
         Polyline = RendererFactory.CreatePolylineFromGeom(bodyRenderable.Geom);
         if (addReturnStroke)
         {
            // The extra point (0,0) adds a last segment back to the canvas origin.
            Polyline.Points.Add(new Point(0, 0));
         }
         if (bodyRenderable.IsDeadly)
         {
            Polyline.Fill = BrushConstants.Red;
         }
         SetCanvasContent(Polyline);
      }

      public Polyline Polyline { get; set; }

      public override void Delete()
      {
         Factory.Canvas.Children.Remove(Canvas);
      }

      /// <summary>
      /// State changes leave the outline as it was built.
      /// </summary>
      public override void StateChanged()
      {
      }
   }
}
