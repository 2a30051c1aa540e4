/*
 * Builds a strong particle at the element's offset position. Its radius is always the factory's
 * default strong radius and is not read from the XML.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.LevelClasses.LevelParts.Particles {
    public class StrongLevelPart : LevelPartParticle {
        public override string Name {
            get { return "StrongParticle"; }
        }

        public override Particle BuildParticle(Level level, XElement element) {
            return ParticleFactory.CreateStrongParticle(level.Engine, GetOffsetPosition(level, element), ParticleFactory.DefaultStrongParticleRadius);
        }
    }
}
