/*
 * Builds a hook attached to another body, named by AttachedTo, at the offset Position. Its Radius
 * defaults to 6.
 */
using System.Windows;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.LevelClasses.LevelParts
{
    public class BodyHookLevelPart : RenderableLevelPart
    {
        public override string Name
        {
            get { return "BodyHook"; }
        }

        public override Renderable BuildRenderable(Level level, XElement element)
        {
            // The as cast yields null if the id names a renderable that is not a body.
            var anchorTo = level.Engine.GetRenderableById(element.Attribute("AttachedTo").Value) as BodyRenderable;
            return MixedFactory.CreateBodyHook(level.Engine, anchorTo, this.GetOffsetPosition(level, element),
                element.Attribute("Radius").ToFloat(6f));
        }
    }
}
