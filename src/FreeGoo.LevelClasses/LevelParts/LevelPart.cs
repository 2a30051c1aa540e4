/*
 * Base for parts that place things in the level, adding degree/radian conversion and a way to
 * shift a position by the level's PositionOffset.
 */
using System;
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.LevelClasses.LevelParts
{
    public abstract class LevelPart : Part
    {
        public static float ConvertDegreesToRadians(float degrees)
        {
            // Multiplies by pi/180, so 180 degrees becomes about 3.1416.
            return (float)(Math.PI / 180) * degrees;
        }


        public static float ConvertRadiansToDegrees(float radians)
        {
            return radians * (float)(180 / Math.PI);
        }

        public Vector2 GetOffsetPosition(Level level, Vector2 position)
        {
            return position + level.PositionOffset;
        }

        public Vector2 GetOffsetPosition(Level level, XElement element)
        {
            // Position is required here: a missing attribute makes ToVector2 throw.
            return GetOffsetPosition(level, element.Attribute("Position").ToVector2());
        }
    }
}
