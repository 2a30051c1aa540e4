/*
 * Builds a body hook on the body renderable whose id is in AttachedTo, at the element's offset
 * position. Radius defaults to 6.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.LevelClasses.LevelParts.BodyHookOwners;

namespace FreeGoo.LevelClasses.LevelParts {
    public class BodyHookLevelPart : RenderableLevelPart {
        public override string Name {
            get { return "BodyHook"; }
        }

        public override Renderable BuildRenderable(Level level, XElement element) {
            // Level parts are added in document order, so the target must come earlier in the
            // file.
            BodyRenderable attachTarget = level.Engine.GetRenderableById(element.Attribute("AttachedTo").Value) as BodyRenderable;
            return MixedFactory.CreateBodyHook(level.Engine, attachTarget, GetOffsetPosition(level, element), element.Attribute("Radius").ToFloat(6));
        }
    }
}
