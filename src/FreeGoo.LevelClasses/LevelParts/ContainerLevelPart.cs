/*
 * Builds each child element as its own level part, in document order, through the level's
 * dispatch.
 */
using System.Xml.Linq;

namespace FreeGoo.LevelClasses.LevelParts {
    public abstract class ContainerLevelPart : LevelPart {

        public override void AddToEngineFromXml(Level level, XElement element) {
            level.AddLevelParts(element.Elements());
        }
    }
}
