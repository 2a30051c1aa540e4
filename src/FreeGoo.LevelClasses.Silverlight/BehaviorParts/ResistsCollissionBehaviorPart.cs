/*
 * Wires a ResistsCollission behavior onto a body renderable from a behavior element. The
 * renderable being configured becomes the resisting body, and the body named by the element's
 * Resists attribute is added to its resisted set.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine.Behaviors;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.LevelClasses.LevelParts;

namespace FreeGoo.LevelClasses.BehaviorParts
{
    /// <summary>
    /// See GameEngine's ResistsCollission for documentation.
    /// </summary>
    public class ResistsCollissionBehaviorPart : BehaviorPart
    {
        public override string Name
        {
            get { return "ResistsCollission"; }
        }

        public override void AddBehaviorToRenderable(Level level, Renderable renderable, LevelPart levelPart, XElement element)
        {
            ResistsCollission resistsCollission = new ResistsCollission(renderable as BodyRenderable);
            // Resists holds another renderable's id, and a missing attribute throws here.
            Renderable resistedRenderable = level.Engine.GetRenderableById(element.Attribute("Resists").Value);
            resistsCollission.Resists.Add(resistedRenderable as BodyRenderable);
        }
    }
}
