/*
 * Builds a goal at the element's offset position. The AcceptsParticleTypes text is passed through,
 * with "all" as the fallback.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.LevelClasses.LevelParts {
    public class GoalLevelPart : RenderableLevelPart{
        public override string Name {
            get { return "Goal"; }
        }

        public override Renderable BuildRenderable(Level level, XElement element) {
            return MixedFactory.CreateGoal(level.Engine, GetOffsetPosition(level, element), XmlExtensions.Value(element.Attribute("AcceptsParticleTypes"), "all"));
        }
    }
}
