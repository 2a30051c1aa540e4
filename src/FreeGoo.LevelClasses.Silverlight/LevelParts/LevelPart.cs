/*
 * Base for level parts. It adds angle conversion helpers and a position lookup that applies the
 * level's current PositionOffset.
 */
using System;
using System.Windows;
using System.Xml.Linq;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.LevelClasses.LevelParts
{
    public abstract class LevelPart : Part
    {
        public static float ConvertDegreesToRadians(float degrees)
        {
            // Example: 90 degrees gives π/2, about 1.5708 radians. ConvertRadiansToDegrees is the
            // inverse.
            return (float)Math.PI/180.0f*degrees;
        }

        public static float ConvertRadiansToDegrees(float radians)
        {
            return radians*(180f/(float)Math.PI);
        }
        
        /// <summary>
        /// Gets a Vector that is the result of adding position to the Level's position offset.
        /// </summary>
        public Vector2 GetOffsetPosition(Level level, Vector2 position)
        {
            return position + level.PositionOffset;
        }

        public Vector2 GetOffsetPosition(Level level, XElement element)
        {
            // Position is required in "x,y" form, and ToVector2 throws when it is missing. With an
            // offset of 100,0, a Position of "5,5" yields 105,5.
            return GetOffsetPosition(level, element.Attribute("Position").ToVector2());
        }
    }
}
