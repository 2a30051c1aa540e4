/*
 * Base for parts that attach a behavior to a renderable another part has already built. These
 * parts add nothing to the engine from XML on their own, so calling AddToEngineFromXml throws.
 */
using System;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.LevelClasses.BehaviorParts {
    public abstract class BehaviorPart : Part {
        public abstract void AddBehaviorToRenderable(Level level, Renderable renderable, LevelParts.LevelPart levelPart, XElement element);

        public override void AddToEngineFromXml(Level level, XElement element) {
            throw new InvalidOperationException("AddToEngineFromXml is not valid for " + GetType().Name);
        }
    }
}
