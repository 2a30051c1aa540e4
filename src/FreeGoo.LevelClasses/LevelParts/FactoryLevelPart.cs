/*
 * Spawns copies of each child element at random points inside a rectangle centred on Position with
 * the given Size. Every copy goes back through the level's part loader. The factory's Count
 * (default 1) sets how many copies of each child are made, unless that child has its own Count.
 */
using FarseerGames.FarseerPhysics.Mathematics;
using System;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses.LevelParts
{
    public class FactoryLevelPart : LevelPart
    {
        public override string Name
        {
            get
            {
                return "Factory";
            }
        }

        public override void AddToEngineFromXml(Level level, XElement element)
        {
            var position = element.Attribute("Position").ToVector2();
            var size = element.Attribute("Size").ToVector2();
            var count = element.Attribute("Count").ToInt(1);

            Random random = new Random();

            foreach (var childElement in element.Elements())
            {
                int childCount = childElement.Attribute("Count").ToInt(count);

                for (int i = 0; i < childCount; i++)
                {
                    // Each coordinate is the centre minus half the size plus a random fraction of
                    // the size. For example, X 100 with width 40 gives a value in [80, 120). The
                    // invariant culture keeps a point as the decimal separator, so ToVector2 can
                    // parse the text back.
                    string newPosition = string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "{0},{1}",
                        position.X - size.X / 2 + (float)random.NextDouble() * size.X,
                        position.Y - size.Y / 2 + (float)random.NextDouble() * size.Y);
                    // The child element is changed in place before each add, so every call sees a
                    // fresh Position, and the last one remains in the XML afterwards.
                    childElement.SetAttributeValue("Position", newPosition);
                    level.AddXmlLevelPart(childElement);
                }
            }
        }


    }
}
