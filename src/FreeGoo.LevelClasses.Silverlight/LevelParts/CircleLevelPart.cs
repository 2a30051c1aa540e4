/*
 * Builds a circular body from XML: position, radius, rotation, edge count and density.
 */
using System;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.LevelClasses.LevelParts
{
    public class CircleLevelPart : BodyRenderableLevelPart
    {
        public override string Name
        {
            get { return "Circle"; }
        }

        public override BodyRenderable BuildBodyRenderable(Level level, XElement element)
        {
            Vector2 position = GetOffsetPosition(level, element);
            // Radius defaults to 150.
            float radius = element.Attribute("Radius").ToFloat(150);
            // Rotation is written in degrees and converted to radians for the factory.
            float angle = ConvertDegreesToRadians(element.Attribute("Rotation").ToFloat());
            int edges = element.Attribute("Edges").ToInt(MixedFactory.DefaultCircleEdges);
            // Density is a percentage: the default 100 gives 1.0, and 50 gives 0.5.
            float density = element.Attribute("Density").ToFloat(100) / 100;

            return MixedFactory.CreateCircle(level.Engine, position, radius, density, angle, edges);
        }
    }
}
