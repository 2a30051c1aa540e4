/*
 * Builds a motor body from XML: position, hook radius and hook count. Unlike the keyed motor, it
 * is given a target angular velocity of 3 at once.
 */
using System;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;

namespace FreeGoo.LevelClasses.LevelParts.BodyHookOwners
{
    public class MotorLevelPart : BodyRenderableLevelPart
    {
        public override string Name
        {
            get { return "Motor"; }
        }

        public override BodyRenderable BuildBodyRenderable(Level level, XElement element)
        {
            Motor motor;

            Vector2 position = GetOffsetPosition(level, element);
            // Hook radius defaults to 150 and hook count to 6.
            float bodyHookRadius = element.Attribute("BodyHookRadius").ToFloat(150);
            int bodyHookCount = element.Attribute("BodyHookCount").ToInt(6);

            motor = MixedFactory.CreateMotor(level.Engine, position, bodyHookRadius, bodyHookCount);
            // Set here directly, with no attribute, so every motor built from XML gets the same
            // target speed.
            motor.TargetAngularVelocity = 3;

            return motor;
        }
    }
}
