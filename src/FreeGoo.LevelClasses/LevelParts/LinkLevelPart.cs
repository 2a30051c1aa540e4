/*
 * Joins two particles, found by their identifiers, with a link. It then sets the joint breakpoint
 * and the target distance from optional absolute or percentage attributes; when both forms are
 * given, the absolute one wins. Both particles must already be registered with the engine under
 * those identifiers.
 */
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles;
using System;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses.LevelParts
{
    public class LinkLevelPart : RenderableLevelPart
    {

        public override string Name
        {
            get
            {
                return "Link";
            }
        }

        public override Renderable BuildRenderable(Level level, XElement element)
        {
            var linkFromParticle = level.Engine.GetRenderableById(element.Attribute("LinkFromId").Value) as Particle;
            var linkToParticle = level.Engine.GetRenderableById(element.Attribute("LinkToId").Value) as Particle;

            var link = linkFromParticle.CreateLinkTo(linkToParticle);

            if (element.HasAttribute("Breakpoint"))
            {
                link.Joint.Breakpoint = element.Attribute("Breakpoint").ToFloat(link.Joint.Breakpoint);
            }
            else if (element.HasAttribute("BreakpointRelative"))
            {
                // Percentage of the distance the link was created with. For example, 150 with a
                // distance of 2 gives a breakpoint of 3. This runs before TargetDistance is
                // changed below.
                link.Joint.Breakpoint = (element.Attribute("BreakpointRelative").ToFloat(100) / 100) * link.TargetDistance;
            }

            if (element.HasAttribute("TargetDistance"))
            {
                link.TargetDistance = element.Attribute("TargetDistance").ToFloat(link.TargetDistance);
            }
            else if (element.HasAttribute("TargetDistanceRelative"))
            {
                // Same percentage rule against the created distance: 50 halves it.
                link.TargetDistance = (element.Attribute("TargetDistanceRelative").ToFloat(100) / 100) * link.TargetDistance;
            }

            // Copies the final distance into WantedTargetDistance so the two start equal.
            link.WantedTargetDistance = link.TargetDistance;

            return link;
        }
    }
}
