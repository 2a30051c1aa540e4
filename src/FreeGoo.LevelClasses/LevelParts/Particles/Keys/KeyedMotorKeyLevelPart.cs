/*
 * Builds a key particle for a keyed motor at the offset Position with the default key radius. It
 * sets the key's drive direction from the optional Direction attribute before the base classes
 * apply the shared particle and body settings.
 */
using FreeGoo.GameEngine.Renderables.Particles.Keys;
using System;
using System.Xml.Linq;

using FreeGoo.GameEngine.Renderables.Particles;
using static FreeGoo.GameEngine.Renderables.BodyHookOwners.KeyedMotor;

namespace FreeGoo.LevelClasses.LevelParts.Particles.Keys
{
    public class KeyedMotorKeyLevelPart : LevelPartParticle
    {
        public override string Name
        {
            get
            {
                return "KeyedMotorKeyParticle";
            }
        }

        public override Particle BuildParticle(Level level, XElement element)
        {
            KeyedMotorKey particle = ParticleFactory.CreateKeyedMotorKey(
                level.Engine, 
                GetOffsetPosition(level, element), 
                ParticleFactory.DefaultKeyParticleRadius);

            // A missing Direction counts as Forward. The match is exact and case-sensitive, so
            // "forward" or any other text gives Reverse.
            if (element.Attribute("Direction").ToString2("Forward").Equals("Forward"))
            {
                particle.Direction = Direction.Forward;
            }
            else
            {
                particle.Direction = Direction.Reverse;
            }

            return particle;
        }
    }
}
