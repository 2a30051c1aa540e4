/*
 * Creates a key particle for keyed motors at the part's offset position, with a direction read
 * from XML.
 */
using System;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Particles.Keys;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;

namespace FreeGoo.LevelClasses.LevelParts.Particles.Keys
{
    public class KeyedMotorKeyLevelPart : LevelPartParticle
    {
        public override string Name
        {
            get { return "KeyedMotorKeyParticle"; }
        }

        public override Particle BuildParticle(Level level, XElement element)
        {
            KeyedMotorKey keyedMotorKey;
            Vector2 position = GetOffsetPosition(level, element);

            keyedMotorKey = ParticleFactory.CreateKeyedMotorKey(level.Engine, position, ParticleFactory.DefaultKeyParticleRadius);

            // Only the exact, case-sensitive text "Forward", or a missing attribute through its
            // default, gives Forward; any other text, including "forward", gives Backward.
            if (element.Attribute("Direction").ToString2("Forward").Equals("Forward"))
            {
                keyedMotorKey.Direction = KeyedMotor.Direction.Forward;
            }
            else
            {
                keyedMotorKey.Direction = KeyedMotor.Direction.Backward;
            }

            return keyedMotorKey;
        }
    }
}
