/*
 * Draws a link as a colorized image stretched between the link's two endpoints on the factory's
 * canvas. The constructor builds the image and a rotate-then-translate transform group, then calls
 * Update to place it before adding it to the canvas. Each Update call recomputes width, angle and
 * position from LinkStart and LinkEnd; Delete takes the image off the canvas.
 */
using System.Windows.Controls;
using System.Windows.Media;
using FreeGoo.GameEngine.Renderables.Links;
using FarseerGames.FarseerPhysics.Mathematics;
using System.Collections.Generic;
using System;
using FreeGoo.GameEngine.Renderables;


namespace FreeGoo.WpfRenderer
{
    public class LinkRenderer : Renderer
    {
        private Image _Image;
        private RotateTransform _RotateTransform;
        private TranslateTransform _TranslateTransform;

        public LinkRenderer(RendererFactory factory, Link link) : base(factory, link)
        {
            Color color = RendererFactory.GetColorForLinkable(link.OwningLinkable);
            Image = factory.CreateImageForFileNameColorized("Resources\\Link1.png", color);
            Image.Stretch = Stretch.Fill;
            Image.Width = 75;
            Image.Height = 8;

            // Rotation comes before translation, so the image turns about its own center first and
            // is then moved to the link's midpoint.
            var group = new TransformGroup();
            RotateTransform = new RotateTransform();
            TranslateTransform = new TranslateTransform();
            group.Children.Add(RotateTransform);
            group.Children.Add(TranslateTransform);
            Image.RenderTransform = group;

            Update();
            // Inserting at index 0 draws the link behind the canvas children already present.
            Factory.Canvas.Children.Insert(0, Image);
        }

        public Link Link { get { return Renderable as Link; } }

        public Image Image { get { return _Image; } set { _Image = value; } }

        protected RotateTransform RotateTransform { get { return _RotateTransform; } set { _RotateTransform = value; } }

        protected TranslateTransform TranslateTransform { get { return _TranslateTransform; } set { _TranslateTransform = value; } }

        public override void Update()
        {
            Vector2 start = Link.LinkStart;
            Vector2 end = Link.LinkEnd;
            // For start (10,0) and end (0,0): line is (10,0), size 10, center (5,0), theta 0, so
            // the image is 10 wide and unrotated at x=5.
            Vector2 line = start - end;
            float size = line.Length();
            Vector2 center = (start + end) * 0.5f;

            Image.Width = size;
            double halfWidth = size * 0.5;
            double halfHeight = Image.Height * 0.5;
            // Shifting by half the size puts the image center at the canvas origin, so the
            // translation below lands that center on the midpoint.
            Image.SetValue(Canvas.LeftProperty, -halfWidth);
            Image.SetValue(Canvas.TopProperty, -halfHeight);

            double theta = Math.Atan2(line.Y, line.X);

            // Converts radians to degrees, e.g. pi/2 gives 90.
            RotateTransform.Angle = theta * 360 / (2 * Math.PI);
            RotateTransform.CenterX = halfWidth;
            RotateTransform.CenterY = halfHeight;

            TranslateTransform.X = center.X;
            TranslateTransform.Y = center.Y;
        }

        public override void Delete()
        {
            Factory.Canvas.Children.Remove(Image);
        }

        public override void StateChanged()
        {
            
        }
    }
}
