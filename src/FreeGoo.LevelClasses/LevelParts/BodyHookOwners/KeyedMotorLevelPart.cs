/*
 * Builds a keyed motor from a level XML element. It reads the Position (shifted by the level
 * offset), the hook radius (default 150) and the hook count (default 6), then passes them to the
 * factory. The motor starts stopped, with a running speed of 3 stored on it.
 */
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;
using FreeGoo.GameEngine;
using System;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses.LevelParts.BodyHookOwners
{
    public class KeyedMotorLevelPart : BodyRenderableLevelPart
    {
        public override string Name
        {
            get
            {
                return "KeyedMotor";
            }
        }

        public override BodyRenderable BuildBodyRenderable(Level level, XElement element)
        {
            KeyedMotor keyedMotor;

            var position = GetOffsetPosition(level, element);
            var bodyHookRadius = element.Attribute("BodyHookRadius").ToFloat(150);
            var bodyHookCount = element.Attribute("BodyHookCount").ToInt(6);

            keyedMotor = MixedFactory.CreateKeyedMotor(
                level.Engine,
                position, bodyHookRadius, bodyHookCount);

            // Zero target speed here; the separate WantedAngularVelocityWhenRunning below holds 3.
            keyedMotor.TargetAngularVelocity = 0f;

            keyedMotor.WantedAngularVelocityWhenRunning = 3f;

            return keyedMotor;
        }
    }
}
