/*
 * Level part named BalloonParticle that creates a balloon particle at the offset Position with the
 * factory's default balloon radius. The base classes then apply the shared particle, body and
 * surface settings.
 */
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;
using System.Xml.Linq;

using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;


namespace FreeGoo.LevelClasses.LevelParts.Particles
{
    public class BalloonLevelPart : LevelPartParticle
    {
        public override string Name
        {
            get
            {
                return "BalloonParticle";
            }
        }

        public override Particle BuildParticle(Level level, XElement element)
        {
            return ParticleFactory.CreateBalloonParticle(
                level.Engine, 
                GetOffsetPosition(level, element), 
                ParticleFactory.DefaultBalloonParticleRadius);
        }
    }
}
