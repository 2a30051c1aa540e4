/*
 * Shared base for level parts that produce a physics body. BuildRenderable asks the subclass for
 * the body renderable, then applies the XML attributes that all of them share. The static flag is
 * handled first. The surface values follow: friction defaults to 1, restitution to 0.2, collision
 * is on unless the XML says otherwise, and the deadly flag is off by default.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;
using System;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses.LevelParts
{
    public abstract class BodyRenderableLevelPart : RenderableLevelPart
    {
        protected const float DefaultFrictionCoefficient = 1f;
        protected const float DefaultRestitutionCoefficient = 0.2f;

        public abstract BodyRenderable BuildBodyRenderable(Level level, XElement element);

        public override Renderable BuildRenderable(Level level, XElement element)
        {
            BodyRenderable bodyRenderable = BuildBodyRenderable(level, element);
            
            // Both steps act on the object the subclass returned, so subclasses do not read these
            // attributes themselves.
            UpdateProperties(level, element, bodyRenderable);
            UpdateSurface(level, element, bodyRenderable);

            return bodyRenderable;
        }

        protected void UpdateSurface(Level level, XElement element, BodyRenderable bodyRenderable)
        {

            bodyRenderable.Geom.FrictionCoefficient = element.Attribute("FrictionCoefficient").ToFloat(DefaultFrictionCoefficient);
            bodyRenderable.Geom.RestitutionCoefficient = element.Attribute("RestitutionCoefficient").ToFloat(DefaultRestitutionCoefficient);
            bodyRenderable.Geom.CollisionEnabled = element.Attribute("CollisionEnabled").ToBool(true);
            bodyRenderable.IsDeadly = element.Attribute("IsDeadly").ToBool();
        }

        private void UpdateProperties(Level level, XElement element, BodyRenderable bodyRenderable)
        {
            // Only an IsStatic text equal to "true" (in any case) sets the flag. A missing or
            // different value leaves the body as the factory made it; it is never set back to
            // false here.
            if (element.Attribute("IsStatic").ToBool())
            {
                bodyRenderable.Body.IsStatic = true;
            }
        }
    }
}
