/*
 * Builds a keyed motor body from XML: position, hook radius and hook count. The motor starts
 * stopped and keeps 3 as its running angular velocity.
 */
using System;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;

namespace FreeGoo.LevelClasses.LevelParts.BodyHookOwners
{
    public class KeyedMotorLevelPart : BodyRenderableLevelPart
    {
        public override string Name
        {
            get { return "KeyedMotor"; }
        }

        public override BodyRenderable BuildBodyRenderable(Level level, XElement element)
        {
            KeyedMotor keyedMotor;

            Vector2 position = GetOffsetPosition(level, element);
            // Defaults of 150 for the hook radius and 6 for the hook count match MotorLevelPart.
            float bodyHookRadius = element.Attribute("BodyHookRadius").ToFloat(150);
            int bodyHookCount = element.Attribute("BodyHookCount").ToInt(6);

            keyedMotor = MixedFactory.CreateKeyedMotor(level.Engine, position, bodyHookRadius, bodyHookCount);
            // A zero target starts the motor at rest; WantedAngularVelocityWhenRunning holds the
            // speed for when it is set running.
            keyedMotor.TargetAngularVelocity = 0;
            keyedMotor.WantedAngularVelocityWhenRunning = 3;

            return keyedMotor;
        }
    }
}
