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

            Random r = new Random();

            Vector2 offsetPosition = new Vector2(0, 0);
            foreach (var element2 in element.Elements())
            {
                int count2 = element2.Attribute("Count").ToInt(count);

                for (int i = 0; i < count2; i++)
                {
                    string newPosition = string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "{0},{1}",
                        position.X - size.X / 2 + (float)r.NextDouble() * size.X,
                        position.Y - size.Y / 2 + (float)r.NextDouble() * size.Y);
                    element2.SetAttributeValue("Position", newPosition);
                    level.AddXmlLevelPart(element2);
                }
            }
        }


    }
}
