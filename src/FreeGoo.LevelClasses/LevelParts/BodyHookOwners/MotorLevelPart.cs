/*
 * Builds a plain motor from a level XML element in the same way as the keyed variant: the offset
 * position, hook radius (default 150) and hook count (default 6) go to the factory.
 */
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;
using FreeGoo.GameEngine;
using System;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses.LevelParts.BodyHookOwners
{
    public class MotorLevelPart : BodyRenderableLevelPart
    {
        public override string Name
        {
            get
            {
                return "Motor";
            }
        }

        public override BodyRenderable BuildBodyRenderable(Level level, XElement element)
        {
            Motor motor;

            var position = GetOffsetPosition(level, element);
            var bodyHookRadius = element.Attribute("BodyHookRadius").ToFloat(150);
            var bodyHookCount = element.Attribute("BodyHookCount").ToInt(6);

            motor = MixedFactory.CreateMotor(
                level.Engine, 
                position, bodyHookRadius, bodyHookCount);

            // Unlike the keyed motor, this one gets a target angular velocity of 3 at once instead
            // of starting at zero.
            motor.TargetAngularVelocity = 3f;

            return motor;
        }
    }
}
