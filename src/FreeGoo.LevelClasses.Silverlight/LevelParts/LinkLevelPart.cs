/*
 * Links two particles that are already in the engine, looked up by id, and optionally overrides
 * the joint breakpoint and link length with absolute values or percentages.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.GameEngine.Renderables.Links;

namespace FreeGoo.LevelClasses.LevelParts
{
    public class LinkLevelPart : RenderableLevelPart
    {
        public override string Name
        {
            get { return "Link"; }
        }

        public override Renderable BuildRenderable(Level level, XElement element)
        {
            // Both ids must name particles already added to the engine, so the link must come
            // after them in the level file.
            var from = (level.Engine.GetRenderableById(element.Attribute("LinkFromId").Value) as Particle);
            var to = (level.Engine.GetRenderableById(element.Attribute("LinkToId").Value) as Particle);

            Link link = from.CreateLinkTo(to);

            // An absolute Breakpoint wins over BreakpointRelative when both are given.
            if (element.HasAttribute("Breakpoint"))
            {
                link.Joint.Breakpoint = element.Attribute("Breakpoint").ToFloat(link.Joint.Breakpoint);
            }
            else if (element.HasAttribute("BreakpointRelative"))
            {
                // The percentage is of the initial link length, because this block runs before
                // TargetDistance can change: length 50 with BreakpointRelative 200 gives a
                // breakpoint of 100.
                link.Joint.Breakpoint =
                    element.Attribute("BreakpointRelative").ToFloat(100) /
                    100 * link.TargetDistance;
            }

            if (element.HasAttribute("TargetDistance"))
            {
                link.TargetDistance = element.Attribute("TargetDistance").ToFloat(link.TargetDistance);
            }
            else if (element.HasAttribute("TargetDistanceRelative"))
            {
                // With TargetDistanceRelative 50, that 50 length becomes 25, while the breakpoint
                // set above stays at 100.
                link.TargetDistance =
                    element.Attribute("TargetDistanceRelative").ToFloat(100) /
                    100 * link.TargetDistance;
            }

            // Keeps the wanted distance equal to the final target distance, whichever way it was
            // set.
            link.WantedTargetDistance = link.TargetDistance;
            return link;
        }
    }
}
