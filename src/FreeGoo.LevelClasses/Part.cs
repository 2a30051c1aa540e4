/*
 * Root type for XML level parts: a Name plus a method that adds the element to a level.
 */
using FreeGoo.GameEngine;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses
{
    public abstract class Part
    {
        public abstract string Name { get; }

        public abstract void AddToEngineFromXml(Level level, XElement element);
    }

}
