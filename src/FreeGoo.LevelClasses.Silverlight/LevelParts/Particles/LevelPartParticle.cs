/*
 * Base for particle parts. A subclass builds the particle, and this layer applies the Sleeping and
 * LinkableDistanceLinkBias attributes before the body settings.
 */
using System.Xml.Linq;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.LevelClasses.LevelParts.Particles
{
    public abstract class LevelPartParticle : BodyRenderableLevelPart
    {
        public abstract Particle BuildParticle(Level level, XElement element);

        public override BodyRenderable BuildBodyRenderable(Level level, XElement element)
        {
            var particle = BuildParticle(level, element);
            particle.IsSleeping = element.Attribute("Sleeping").ToBool(false);
            // The attribute is written in hundredths. The default is the current bias times 100,
            // so an absent attribute keeps the bias unchanged. Example: "25" gives 0.25.
            particle.LinkableDistanceLinkBias = element.Attribute("LinkableDistanceLinkBias").ToFloat(particle.LinkableDistanceLinkBias * 100) / 100;

            return particle;
        }
    }
}
