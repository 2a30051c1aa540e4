/*
 * Builds a simple particle at the element's offset position. Its radius is always the factory's
 * default simple radius, not taken from the XML.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.LevelClasses.LevelParts.Particles {
    public class SimpleLevelPart : LevelPartParticle{
        public override string Name {
            get { return "SimpleParticle"; }
        }

        public override Particle BuildParticle(Level level, XElement element) {
            return ParticleFactory.CreateSimpleParticle(level.Engine, GetOffsetPosition(level, element), ParticleFactory.DefaultSimpleParticleRadius);
        }
    }
}
