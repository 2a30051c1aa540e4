/*
 * Builds a balloon particle at the offset Position with the factory's default balloon radius. The
 * Sleeping and link bias settings come from LevelPartParticle.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.LevelClasses.LevelParts.Particles
{
    public class BalloonLevelPart : LevelPartParticle
    {
        public override string Name
        {
            get { return "BalloonParticle"; }
        }

        public override Particle BuildParticle(Level level, XElement element)
        {
            return ParticleFactory.CreateBalloonParticle(level.Engine, this.GetOffsetPosition(level, element), ParticleFactory.DefaultBalloonParticleRadius);
        }
    }
}
