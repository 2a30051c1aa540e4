/*
 * Builds a rope particle at the element's offset position. Its radius is always the factory's
 * default rope radius and is not read from the XML.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.LevelClasses.LevelParts.Particles {
    public class RopeLevelPart : LevelPartParticle {
        public override string Name {
            get { return "RopeParticle"; }
        }

        public override Particle BuildParticle(Level level, XElement element) {
            return ParticleFactory.CreateRopeParticle(level.Engine, GetOffsetPosition(level, element), ParticleFactory.DefaultRopeParticleRadius);
        }
    }
}
