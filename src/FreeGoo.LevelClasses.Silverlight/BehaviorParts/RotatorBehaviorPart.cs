/*
 * Attaches a rotating behaviour to a renderable from an XML element, reading the centre, speed and
 * starting offset. The centre is passed through the level part's offset so it lands in the same
 * frame as the part's own position.
 */
using System;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Behaviors;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.LevelClasses.LevelParts;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.LevelClasses.BehaviorParts
{
    public class RotatorBehaviorPart : BehaviorPart
    {
        public override string Name
        {
            get { return "Rotator"; }
        }

        public override void AddBehaviorToRenderable(Level level, Renderable renderable, LevelPart levelPart, XElement element)
        {
            Rotator rotator = new Rotator(renderable);
            // Center falls back to the origin, which GetOffsetPosition then shifts to the part's
            // offset position.
            Vector2 center = element.Attribute("Center").ToVector2(new Vector2(0, 0));
            rotator.Center = levelPart.GetOffsetPosition(level, center);
            rotator.Speed = element.Attribute("Speed").ToFloat(0.1f);
            // RotationOffset is written in degrees and stored in radians.
            rotator.RotationOffset = LevelPart.ConvertDegreesToRadians(element.Attribute("RotationOffset").ToFloat(0));
        }
    }
}
