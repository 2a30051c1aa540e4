/*
 * Base for parts whose XML children are themselves level parts; the children are fed back through
 * Level.AddLevelParts.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.LevelClasses.LevelParts
{
    public abstract class ContainerLevelPart : LevelPart
    {
        public override void AddToEngineFromXml(Level level, XElement element)
        {
            level.AddLevelParts(element.Elements());
        }
    }
}
