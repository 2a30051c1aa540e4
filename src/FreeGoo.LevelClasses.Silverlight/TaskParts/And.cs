/*
 * Maps the tag TaskAnd to an engine And task. The element's attributes and children are not read.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine.Tasks;

namespace FreeGoo.LevelClasses.TaskParts
{
    public class And : TaskPart
    {
        public override string Name
        {
            get { return "TaskAnd"; }
        }

        public override Task CreateTask(Level level, XElement element)
        {
            return new GameEngine.Tasks.And(level.Engine);
        }
    }
}
