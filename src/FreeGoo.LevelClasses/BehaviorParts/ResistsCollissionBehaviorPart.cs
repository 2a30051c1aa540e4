/*
 * Attaches a ResistsCollission behavior to the renderable, cast to a body. It then adds to the
 * behavior's Resists list the renderable whose id the element's Resists attribute names.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Behaviors;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.LevelClasses.BehaviorParts {
    public class ResistsCollissionBehaviorPart : BehaviorPart {
        public override string Name {
            get { return "ResistsCollission"; }
        }

        public override void AddBehaviorToRenderable(Level level, Renderable renderable, LevelParts.LevelPart levelPart, XElement element) {
            ResistsCollission resistsCollission = new ResistsCollission(renderable as BodyRenderable);
            // The attribute is required: if it is missing, .Value is read on null and throws.
            var resists = level.Engine.GetRenderableById(element.Attribute("Resists").Value);
            resistsCollission.Resists.Add(resists as BodyRenderable);
        }
    }
}
