/*
 * Shifts the positions of all nested parts by its Offset attribute while those parts are built.
 */
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.LevelClasses.LevelParts
{
    public class OffsetFrameLevelPart : ContainerLevelPart
    {
        public override string Name
        {
            get { return "OffsetFrame"; }
        }

        public override void AddToEngineFromXml(Level level, XElement element)
        {
            var offset = element.Attribute("Offset").ToVector2();
            level.PositionOffset += offset;
            try
            {
                base.AddToEngineFromXml(level, element);
            }
            finally
            {
                // The finally restores the offset even if a child throws. Nested frames add up, so
                // an Offset of 10,0 inside one of 5,5 places children at 15,5.
                level.PositionOffset -= offset;
            }
        }
    }
}
