/*
 * Maps the TaskNeverCompleted XML element to an engine task built on the level's engine; the
 * element's attributes are not read.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Tasks;

namespace FreeGoo.LevelClasses.TaskParts
{
    public class NeverCompleted : TaskPart
    {
        public override string Name
        {
            get { return "TaskNeverCompleted"; }
        }

        public override Task CreateTask(Level level, XElement element)
        {
            return new GameEngine.Tasks.NeverCompleted(level.Engine);
        }
    }
}
