/*
 * Builds a rectangular body from Position (offset by the level), Size, Rotation in degrees and
 * Density, using the mixed factory.
 */
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using System;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses.LevelParts
{
    public class RectangleLevelPart : BodyRenderableLevelPart
    {
        public override string Name
        {
            get
            {
                return "Rectangle";
            }
        }

        public override BodyRenderable BuildBodyRenderable(Level level, XElement element)
        {
            BodyRenderable bodyRenderable;

            var position = GetOffsetPosition(level, element);
            // Size has no default; a missing attribute makes ToVector2 throw.
            var size = element.Attribute("Size").ToVector2();
            // Rotation defaults to 0 and is converted to radians, so 90 becomes about 1.571.
            var rotation = ConvertDegreesToRadians(element.Attribute("Rotation").ToFloat());
            // Density is given as a percentage with a default of 100, so a missing value gives 1
            // and 250 gives 2.5.
            var density = element.Attribute("Density").ToFloat(100) / 100f;

            bodyRenderable = MixedFactory.CreateRectangle(level.Engine, position, size, density, rotation);


            return bodyRenderable;
        }
    }
}
