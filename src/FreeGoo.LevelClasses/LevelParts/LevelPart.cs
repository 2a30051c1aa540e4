using System;
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.LevelClasses.LevelParts
{
    public abstract class LevelPart : Part
    {
        public static float ConvertDegreesToRadians(float degrees)
        {
            return (float) (0.0174532924f*degrees);
        }


        public static float ConvertRadiansToDegrees(float radians)
        {
            return radians * 57.29578f;
        }

        public Vector2 GetOffsetPosition(Level level, Vector2 position)
        {
            return position + level.PositionOffset;
        }

        public Vector2 GetOffsetPosition(Level level, XElement element)
        {
            return GetOffsetPosition(level, element.Attribute("Position").ToVector2());
        }
    }
}
