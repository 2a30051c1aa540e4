/*
 * Builds a fixed hook particle at the element's offset position. Its radius is always the
 * factory's default hook radius and is never read from the XML.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.LevelClasses.LevelParts.Particles {
    public class FixedHookLevelPart : LevelPartParticle {
        public override string Name {
            get { return "FixedHookParticle"; }
        }

        public override Particle BuildParticle(Level level, XElement element) {
            return ParticleFactory.CreateFixedHookParticle(level.Engine, GetOffsetPosition(level, element), ParticleFactory.DefaultHookParticleRadius);
        }
    }
}
