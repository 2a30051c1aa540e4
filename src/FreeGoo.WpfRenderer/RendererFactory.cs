/*
 * Builds WPF renderers for game-engine renderables, picking one by the renderable's runtime type
 * and handing each renderer this factory. Images are loaded through a cache keyed by lowercased
 * file name plus color, so repeated requests for the same picture share one BitmapImage. The
 * Canvas and Engine properties hold the shared drawing surface and game engine; Engine must be
 * assigned before DoBeforeCopyLevelToEngine runs, because that method sizes the canvas from the
 * current level. SetRenderer fills in a missing renderer, and UpdateRenderer swaps in an image
 * renderer described by a GraphicsArgument.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using FarseerGames.FarseerPhysics.Collisions;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Interfaces;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.GameEngine.Renderables.Particles.Keys;
using FreeGoo.WpfRenderer.Constants;
using Key = FreeGoo.GameEngine.Renderables.Particles.Keys.Key;

namespace FreeGoo.WpfRenderer
{
    public class RendererFactory : IRendererFactory
    {
        #region Fields

        /// <summary>
        /// Cache of loaded bitmaps, filled by GetOrCreateBitmapImage; entries are only added, never
        /// removed.
        /// </summary>
        private Dictionary<string, BitmapImage> _bitmapImages =
            new Dictionary<string, BitmapImage>();

        /// <summary>
        /// Stays null until the Engine property is set; the constructor does not assign it.
        /// </summary>
        private FreeGoo.GameEngine.Engine engine;
        private Canvas canvas;

        #endregion

        #region Constructors

        public RendererFactory(Canvas canvas)
        {
            Canvas = canvas;
        }

        #endregion

        #region Properties

        public FreeGoo.GameEngine.Engine Engine
        {
            get { return engine; }
            set { engine = value; }
        }

        public Canvas Canvas
        {
            get { return canvas; }
            set { canvas = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the polyline from geom.
        /// </summary>
        /// <param name="geom">The geom.</param>
        public static Polyline CreatePolylineFromGeom(Geom geom)
        {
            // The first vertex is appended again after the loop, so a triangle with 3 local
            // vertices gives 4 points and a closed outline. Reading LocalVertices[0] fails when
            // the geom has no vertices.
            var polyLine = new Polyline();
            foreach (Vector2 vector2 in geom.LocalVertices)
            {
                polyLine.Points.Add(new Point(vector2.X, vector2.Y));
            }

            Vector2 firstVector2 = geom.LocalVertices[0];
            polyLine.Points.Add(new Point(firstVector2.X, firstVector2.Y));
            polyLine.Stroke = BrushConstants.Black;
            return polyLine;
        }

        public static Polygon CreatePolygonFromGeom(Geom geom)
        {
            // Follows the same steps as CreatePolylineFromGeom: all local vertices, then the first
            // one again, so 3 vertices give 4 points.
            var polygon = new Polygon();
            foreach (Vector2 vector2 in geom.LocalVertices)
            {
                polygon.Points.Add(new Point(vector2.X, vector2.Y));
            }

            Vector2 firstVector2 = geom.LocalVertices[0];
            polygon.Points.Add(new Point(firstVector2.X, firstVector2.Y));
            polygon.Stroke = BrushConstants.Black;
            return polygon;
        }

        /// <summary>
        /// Checks run in order and the first matching type wins, so a linkable that is several of
        /// these types gets the earliest color. A KeyedMotorKey whose Direction is Zero is dark
        /// green, any other direction is dark red; other keys and unmatched types fall back to
        /// beige.
        /// </summary>
        public static Color GetColorForLinkable(ILinkable linkable)
        {
            if (linkable is Chain)
            {
                return ColorConstants.Aqua;
            }
            if (linkable is Rope)
            {
                return ColorConstants.Crimson;
            }
            if (linkable is MultiLink)
            {
                return ColorConstants.LightGreen;
            }
            if (linkable is FixedHook)
            {
                return ColorConstants.Brown;
            }
            if (linkable is Simple)
            {
                return ColorConstants.DarkGray;
            }
            if (linkable is Balloon)
            {
                return ColorConstants.Pink;
            }
            if (linkable is Strong)
            {
                return ColorConstants.DarkRed;
            }
            if (linkable is Key)
            {
                if (linkable is KeyedMotorKey)
                {
                    if ((linkable as KeyedMotorKey).Direction == KeyedMotor.Direction.Zero)
                    {
                        return ColorConstants.DarkGreen;
                    }
                    return ColorConstants.DarkRed;
                }
                return ColorConstants.Beige;
            }
            return ColorConstants.Beige;
        }

        /// <summary>
        /// An existing renderer is kept. When CreateRenderer returns null for an unhandled type,
        /// the renderer stays null and a later call tries again.
        /// </summary>
        public void SetRenderer(Renderable renderable)
        {
            if (renderable.Renderer == null)
            {
                renderable.Renderer = CreateRenderer(renderable);
            }
        }

        public void UpdateRenderer(Renderable renderable, GraphicsArgument graphicsArgument)
        {
            // The new renderer is built before the old one is deleted, and it replaces it even
            // when no renderer existed yet.
            var imageRenderer = CreateImageRenderer(renderable,
                                                    graphicsArgument.ImageName,
                                                    graphicsArgument.Offset);
            if (renderable.Renderer != null)
            {
                renderable.Renderer.Delete();
            }
            renderable.Renderer = imageRenderer;
        }

        public BitmapImage GetOrCreateBitmapImage(string imageName, Color color)
        {
            // Only the file name is lowercased, so "Resources\\LargeGoo.png" and
            // "resources\\largegoo.png" with the same color share one entry, while the same file
            // in two colors is cached twice.
            string key = imageName.ToLowerInvariant() + color.ToString();
            if (!_bitmapImages.ContainsKey(key))
            {
                // The bitmap is loaded and colorized only on a cache miss; a hit returns the
                // stored instance.
                BitmapImage bitmapImage = BitmapImageUtils.LoadAndColorizeBitmapImage(imageName, color);
                _bitmapImages.Add(key, bitmapImage);
                return bitmapImage;
            }
            return _bitmapImages[key];
        }

        public IRenderer CreateRenderer(Renderable renderable)
        {
            // First match wins, so a renderable that fits more than one case gets the earlier
            // renderer. Anything unmatched goes to CreateFallbackRenderer, which yields null.
            if (renderable is Particle)
            {
                return CreateParticleRenderer(renderable as Particle);
            }
            if (renderable is BodyRenderable)
            {
                return CreateFallbackBodyRenderer(renderable as BodyRenderable);
            }
            if (renderable is Link)
            {
                return CreateLinkRenderer(renderable as Link);
            }
            if (renderable is Goal)
            {
                return CreateGoalRenderer(renderable as Goal);
            }
            if (renderable is BodyHook)
            {
                return CreateBodyHookRenderer(renderable as BodyHook);
            }
            return CreateFallbackRenderer(renderable);
        }

        /// <summary>
        /// Creates the body hook renderer.
        /// </summary>
        /// <param name="bodyHook">The body hook.</param>
        public IRenderer CreateBodyHookRenderer(BodyHook bodyHook)
        {
            // Width and height are both set to Radius, and the offset is zero.
            return CreateSizedImageRenderer(bodyHook, "Resources\\LargeGoo.png",
                                            Vector2.Zero,
                                            new Vector2(bodyHook.Radius, bodyHook.Radius));
        }

        /// <summary>
        /// Creates the sized image renderer.
        /// </summary>
        /// <param name="renderable">The renderable.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="size">The size.</param>
        public ImageRenderer CreateSizedImageRenderer(Renderable renderable, string fileName, Vector2 offset, Vector2 size)
        {
            var imageRenderer = CreateImageRenderer(renderable, fileName, offset);
            // The image's natural pixel size is overwritten here; AdjustOffset is called
            // afterwards so it works from the new width and height.
            imageRenderer.Image.Width = size.X;
            imageRenderer.Image.Height = size.Y;
            imageRenderer.AdjustOffset();
            return imageRenderer;
        }

        public IRenderer CreateGoalRenderer(Goal goal)
        {
            // The goal image keeps its natural pixel size, since no size is applied.
            return CreateImageRenderer(goal, "Resources\\BlackHoleSpiral.png", Vector2.Zero);
        }

        public ImageRenderer CreateImageRenderer(Renderable renderable, string fileName, Vector2 offset)
        {
            Image image = CreateImageForFileName(fileName);
            return new ImageRenderer(this, renderable, image, offset);
        }

        public Image CreateImageForFileNameColorized(string fileName, Color color)
        {
            var bitmapImage = GetOrCreateBitmapImage(fileName, color);
            // The image starts at the bitmap's pixel dimensions; callers may resize it.
            var image = new Image { Height = bitmapImage.PixelHeight, Width = bitmapImage.PixelWidth, Source = bitmapImage };
            return image;
        }

        public IRenderer CreateParticleRenderer(Particle particle)
        {
            return
                   new ParticleRenderer(this,
                                        particle);
        }

        public IRenderer CreateFallbackBodyRenderer(BodyRenderable bodyRenderable)
        {
            // Bodies without a more specific renderer are drawn as polygons.
            return new PolygonRenderer(this, bodyRenderable);
        }

        public IRenderer CreateFallbackRenderer(Renderable worldObject)
        {
            // Returning null leaves the renderable without a renderer when it reaches this through
            // SetRenderer.
            return null;
        }

        /// <summary>
        /// Empty hook, as is AfterUpdate; nothing runs around each update in this renderer.
        /// </summary>
        public void BeforeUpdate()
        {
        }

        public void AfterUpdate()
        {
        }

        public void DoBeforeCopyLevelToEngine()
        {
            // The canvas takes the level's dimensions, so Engine and its CurrentLevel must be
            // non-null here. For a level of size 800 by 600 the canvas becomes 800 wide and 600
            // high.
            Canvas.Width = Engine.CurrentLevel.Size.X;
            Canvas.Height = Engine.CurrentLevel.Size.Y;
        }

        public void DoAfterCopyLevelToEngine()
        {
        }

        private Image CreateImageForFileName(string fileName)
        {
            // Uncolorized images use white, so they share cache entries with colorized requests
            // for the same file in white.
            var bitmapImage = GetOrCreateBitmapImage(fileName, ColorConstants.White);
            var image = new Image { Height = bitmapImage.PixelHeight, Width = bitmapImage.PixelWidth, Source = bitmapImage };
            return image;
        }

        private IRenderer CreateLinkRenderer(Link link)
        {
            // Each link gets its own LinkRenderer, with this factory passed in.
            return new LinkRenderer(this, link);
        }

        #endregion

    }
}
