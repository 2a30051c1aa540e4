using System;
using System.Xml.Linq;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.LevelClasses.LevelParts;

namespace FreeGoo.LevelClasses.BehaviorParts
{
    public abstract class BehaviorPart : Part
    {
        /// <summary>
        /// Adds the behavior associated with the behaviorElement to the renderable.
        /// </summary>
        public abstract void AddBehaviorToRenderable(Level level, Renderable renderable, LevelPart levelPart, XElement element);

        /// <summary>
        /// This function is not valid for BehaviorParts because they should be used differently than
        /// creating explict entities.
        /// </summary>
        public override void AddToEngineFromXml(Level level, XElement element)
        {
            // Behaviors are attached to an existing renderable through AddBehaviorToRenderable, so
            // adding one to the engine on its own always throws here.
            throw new InvalidOperationException("AddToEngineFromXml is not valid for " + GetType().Name);
        }
    }
}
