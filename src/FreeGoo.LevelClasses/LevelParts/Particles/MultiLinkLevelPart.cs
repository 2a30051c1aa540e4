/*
 * Builds a multi-link particle at the element's offset position. Its radius is fixed here at 9.6,
 * not taken from a factory default or from the XML.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables.Particles;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.LevelClasses.LevelParts.Particles {
    public class MultiLinkLevelPart : LevelPartParticle {

        public override string Name {
            get { return "MultiLinkParticle"; }
        }

        public override Particle BuildParticle(Level level, XElement element) {
            return ParticleFactory.CreateMultiLinkParticle(level.Engine, GetOffsetPosition(level, element), 9.6f);
        }
    }
}
