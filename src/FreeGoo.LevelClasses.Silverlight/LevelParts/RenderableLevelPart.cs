/*
 * Base for parts that place one renderable in the engine. A subclass builds the renderable, then
 * this class sets its Identifier and applies the optional Graphics and Behaviors child elements.
 * Each child of Behaviors is dispatched by its tag through Level to a BehaviorPart, which receives
 * both this part and the renderable.
 */
using System;
using System.Windows;
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Interfaces;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.LevelClasses.LevelParts
{
    public abstract class RenderableLevelPart : LevelPart
    {
        public abstract Renderable BuildRenderable(Level level, XElement element);

        public override void AddToEngineFromXml(Level level, XElement element)
        {
            Renderable renderable = BuildRenderable(level, element);

            // Without an Identifier attribute, the renderable's identifier is null.
            renderable.Identifier = (element.Attribute("Identifier") == null
                                         ? null
                                         : element.Attribute("Identifier").Value);

            UpdateGraphics(level, element.Element("Graphics"), renderable);
            UpdateBehaviors(level, element.Element("Behaviors"), renderable);
        }

        private void UpdateBehaviors(Level level, XElement element, Renderable renderable)
        {
            // Graphics and Behaviors are both optional; a missing element leaves the renderable as
            // it was built.
            if (element == null)
            {
                return;
            }

            foreach (var behaviorElement in element.Elements())
            {
                AddBehavior(level, renderable, behaviorElement);
            }
        }

        private void AddBehavior(Level level, Renderable renderable, XElement behaviorElement)
        {
            level.AddBehaviorToRenderable(renderable, this, behaviorElement);
        }

        private void UpdateGraphics(Level level, XElement element, Renderable renderable)
        {
            if (element == null)
            {
                return;
            }
            
            GraphicsArgument graphicsArgument = new GraphicsArgument
                                                    {
                                                        ImageName = level.LevelRelativeFileName(element.Attribute("ImageName").Value),
                                                        Offset = element.Attribute("Offset").ToVector2(new Vector2(0f, 0f))
                                                    };
            // The engine's renderer factory applies the image and offset to the renderable.
            renderable.Engine.RendererFactory.UpdateRenderer(renderable, graphicsArgument);
        }
    }
}
