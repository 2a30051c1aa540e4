/*
 * Places a chain particle from XML at the part's offset position, always using the factory's
 * default chain radius; no size attribute is read.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.LevelClasses.LevelParts.Particles
{
    public class ChainLevelPart : LevelPartParticle
    {
        public override string Name
        {
            get { return "ChainParticle"; }
        }

        public override Particle BuildParticle(Level level, XElement element)
        {
            Vector2 position = GetOffsetPosition(level, element);

            return ParticleFactory.CreateChainParticle(level.Engine, position, ParticleFactory.DefaultChainParticleRadius);
        }
    }
}
