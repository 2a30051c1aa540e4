/*
 * Builds a rectangular body from XML: position, size, rotation in degrees converted to radians,
 * and density.
 */
using System;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.LevelClasses.LevelParts
{
    public class RectangleLevelPart : BodyRenderableLevelPart
    {
        public override string Name
        {
            get { return "Rectangle"; }
        }

        public override BodyRenderable BuildBodyRenderable(Level level, XElement element)
        {
            Vector2 position = GetOffsetPosition(level, element);
            Vector2 size = element.Attribute("Size").ToVector2();
            float angle = ConvertDegreesToRadians(element.Attribute("Rotation").ToFloat());
            // Density is a percentage, as in CircleLevelPart: 100 gives 1.0.
            float density = element.Attribute("Density").ToFloat(100) / 100;
            return MixedFactory.CreateRectangle(level.Engine, position, size, density, angle);
        }
    }
}
