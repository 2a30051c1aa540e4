/*
 * Level part named ChainParticle that creates a chain particle at the offset Position with the
 * factory's default chain radius. The base classes then apply the shared particle, body and
 * surface settings.
 */
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;
using System.Xml.Linq;

using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;


namespace FreeGoo.LevelClasses.LevelParts.Particles
{
    public class ChainLevelPart : LevelPartParticle
    {
        public override string Name
        {
            get
            {
                return "ChainParticle";
            }
        }

        public override Particle BuildParticle(Level level, XElement element)
        {
            return ParticleFactory.CreateChainParticle(
                level.Engine,
                GetOffsetPosition(level, element),
                ParticleFactory.DefaultChainParticleRadius);
        }
    }
}
