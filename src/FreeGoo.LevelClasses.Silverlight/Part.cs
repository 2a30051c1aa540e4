using System.Xml.Linq;

namespace FreeGoo.LevelClasses
{
    /// <summary>
    /// Base class for all level part classes.
    /// </summary>
    /// <remarks>
    /// Parts encapsulate methods that build representations of parts of the
    /// level based on XML descriptions.
    /// </remarks>
    public abstract class Part
    {
        public abstract string Name { get; }

        /// <summary>
        /// Subclasses either build engine objects, recurse into child elements, or reject the call,
        /// as behavior parts do.
        /// </summary>
        public abstract void AddToEngineFromXml(Level level, XElement element);
    }
}
