/*
 * Builds a circle body at the element's offset position. Radius defaults to 150. Rotation is read
 * in degrees and converted to radians. Edges defaults to the factory's circle edge count.
 */
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.LevelClasses.LevelParts {

    public class CircleLevelPart : BodyRenderableLevelPart {

        public override string Name {
            get { return "Circle"; }
        }

        public override BodyRenderable BuildBodyRenderable(Level level, XElement element) {
            BodyRenderable circle;
            Vector2 offsetPosition = GetOffsetPosition(level, element);
            var radius = element.Attribute("Radius").ToFloat(150);
            var rotation = ConvertDegreesToRadians(element.Attribute("Rotation").ToFloat());
            var edges = element.Attribute("Edges").ToInt(MixedFactory.DefaultCircleEdges);
            // Density is written in hundredths: missing gives 100 / 100 = 1, and Density="250"
            // gives 2.5.
            float density = element.Attribute("Density").ToFloat(100) / 100;

            circle = MixedFactory.CreateCircle(level.Engine, offsetPosition, radius, density, rotation, edges);
            return circle;
        }
    }
}
