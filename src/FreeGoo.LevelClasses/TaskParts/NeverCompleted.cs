/*
 * Task part named TaskNeverCompleted that creates a NeverCompleted task bound to the level's
 * engine.
 */
using FreeGoo.GameEngine.Tasks;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses.TaskParts
{
    public class NeverCompleted : TaskPart
    {
        public override string Name
        {
            get
            {
                return "TaskNeverCompleted";
            }
        }

        public override Task CreateTask(Level level, XElement element)
        {
            return new FreeGoo.GameEngine.Tasks.NeverCompleted(level.Engine);
        }
    }
}
