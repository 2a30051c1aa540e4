/*
 * Base for task parts: adding one replaces the engine's current task with the one CreateTask
 * returns.
 */
using FreeGoo.GameEngine.Tasks;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses.TaskParts
{
    public abstract class TaskPart : Part
    {
        public abstract Task CreateTask(Level level, XElement element);

        public override void AddToEngineFromXml(Level level, XElement element)
        {
            level.Engine.Task = CreateTask(level, element);
        }

    }
}
