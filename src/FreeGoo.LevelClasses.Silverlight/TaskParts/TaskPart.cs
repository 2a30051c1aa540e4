using System.Xml.Linq;
using FreeGoo.GameEngine.Tasks;

namespace FreeGoo.LevelClasses.TaskParts
{
    /// <summary>
    /// Base class for all level task classes.
    /// </summary>
    /// <remarks>
    /// TaskParts encapsulate methods that build representations of Tasks based on XML data
    /// with the CreateTask method.
    /// </remarks>
    public abstract class TaskPart : Part
    {
        /// <summary>
        /// Create the represented Task for the level as configured by the element.
        /// </summary>
        public abstract Task CreateTask(Level level, XElement element);

        public override void AddToEngineFromXml(Level level, XElement element)
        {
            // The engine holds a single Task, so a later task part assigns over any earlier one.
            level.Engine.Task = CreateTask(level, element);
        }
    }
}
