/*
 * Expands one XML element into many copies of its children, each placed at a random point inside a
 * rectangle. Every copy is passed back to the level as if it had been written out in the file.
 */
using System;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.LevelClasses.LevelParts
{
    public class FactoryLevelPart : LevelPart
    {
        public override string Name
        {
            get { return "Factory"; }
        }

        public override void AddToEngineFromXml(Level level, XElement element)
        {
            Vector2 position = element.Attribute("Position").ToVector2();
            Vector2 size = element.Attribute("Size").ToVector2();
            // Factory-wide copy count, used by any child without its own Count.
            int defaultCount = element.Attribute("Count").ToInt(1);
            Random random = new Random();

            foreach (XElement childElement in element.Elements())
            {
                int childCount = childElement.Attribute("Count").ToInt(defaultCount);
                for (int i = 0; i < childCount; i++)
                {
                    // Uniform random point in the rectangle centred on Position: Position 100,200
                    // with Size 40,20 gives X in 80..120 and Y in 190..210. InvariantCulture keeps
                    // '.' as the decimal separator whatever the locale.
                    string positionString = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}",
                        position.X - size.X / 2 + (float)random.NextDouble() * size.X,
                        position.Y - size.Y / 2 + (float)random.NextDouble() * size.Y);

                    // The same child element is rewritten and re-added for each copy, so it ends
                    // up holding the last copy's position.
                    childElement.SetAttributeValue("Position", positionString);
                    level.AddXmlLevelPart(childElement);
                }
            }
        }
    }
}
