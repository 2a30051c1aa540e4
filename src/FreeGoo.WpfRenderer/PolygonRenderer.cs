/*
 * Shows a body's geometry as a polygon inside the renderer's canvas, filled red when the body is
 * deadly and dark gray otherwise.
 */
using FreeGoo.GameEngine.Renderables;
using System.Windows.Shapes;
using FreeGoo.WpfRenderer.Constants;

namespace FreeGoo.WpfRenderer
{
    public class PolygonRenderer : RendererWithCanvas
    {
        private Polygon _Polygon;

        public PolygonRenderer(RendererFactory factory, BodyRenderable bodyRenderable) : base(factory, bodyRenderable)
        {
            Polygon = RendererFactory.CreatePolygonFromGeom(bodyRenderable.Geom);
            SetCanvasContent(Polygon);
            // Called here so the fill is set before the first draw.
            StateChanged();
        }

        public Polygon Polygon { get { return _Polygon; } set { _Polygon = value; } }

        public override void StateChanged()
        {
            // A renderable that is not a BodyRenderable is skipped, and its fill and stroke stay
            // unchanged.
            if(Renderable is BodyRenderable)
            {
                if((Renderable as BodyRenderable).IsDeadly)
                    Polygon.Fill = BrushConstants.Red;
                else
                    Polygon.Fill = BrushConstants.DarkGray;
                
                Polygon.StrokeThickness = 0;
            }
        }


    }
}
