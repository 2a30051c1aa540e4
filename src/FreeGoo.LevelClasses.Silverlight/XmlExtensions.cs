/*
 * Conversion helpers for reading level XML attributes. Most of them accept a null attribute, since
 * XElement.Attribute returns null when one is absent, and fall back to a default in that case; the
 * numeric ones also fall back when parsing fails. ToVector2 without a default is the strict case
 * and throws. Parsing uses the invariant culture.
 */
using System.Globalization;
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.LevelClasses
{
    public static class XmlExtensions
    {
        public static string ToLowerInvariant(this string str)
        {
            return str.ToLower(CultureInfo.InvariantCulture);
        }

        public static bool ToBool(this XAttribute source, bool defaultValue)
        {
            if (source == null)
            {
                return defaultValue;
            }

            // Only "true", in any case, counts as true. Values such as "1" or "yes" read as false
            // even when the default is true.
            if (source.Value.ToLowerInvariant() == "true")
            {
                return true;
            }

            return false;
        }
        
        public static bool ToBool(this XAttribute source)
        {
            return source.ToBool(false);
        }

        public static double ToDouble(this XAttribute attribute, double defaultValue)
        {
            double val;

            // Float style allows a sign, a decimal point and an exponent, but no thousands
            // separators.
            if (attribute == null || !double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
            {
                return defaultValue;
            }

            return val;
        }

        public static double ToDouble(this XAttribute attribute)
        {
            return attribute.ToDouble(0);
        }

        public static float ToFloat(this XAttribute attribute, float defaultValue)
        {
            float val;
            // Any style also admits thousands separators and currency symbols, so with the
            // invariant culture "1,5" parses as 15, not 1.5.
            if (attribute == null || !float.TryParse(attribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
            {
                return defaultValue;
            }

            return val;
        }

        public static float ToFloat(this XAttribute attribute)
        {
            return attribute.ToFloat(0);
        }

        public static Vector2 ToVector2(this XAttribute attribute, Vector2 defaultValue)
        {
            if (attribute == null)
            {
                return new Vector2(defaultValue.X, defaultValue.Y);
            }

            return ToVector2(attribute);
        }

        public static Vector2 ToVector2(this XAttribute attribute)
        {
            if (attribute == null)
            {
                // A required attribute fails here instead of falling back.
                throw new System.NullReferenceException("ToVector2 requires an value!");
            }

            var rtnVal = new Vector2(0, 0);

            // Expects "x,y"; for example, "120.5,40" gives (120.5, 40). Extra components are
            // ignored, fewer than two throw IndexOutOfRangeException, and a bad number throws
            // FormatException.
            string[] values = attribute.Value.Split(',');
            rtnVal.X = float.Parse(values[0], CultureInfo.InvariantCulture);
            rtnVal.Y = float.Parse(values[1], CultureInfo.InvariantCulture);

            return rtnVal;
        }

        public static int ToInt(this XAttribute attribute, int defaultValue)
        {
            int val;
            // Falls back on absence or on any parse failure, including values outside the int
            // range.
            if (attribute == null || !int.TryParse(attribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
            {
                return defaultValue;
            }

            return val;
        }

        public static int ToInt(this XAttribute attribute)
        {
            return attribute.ToInt(0);
        }

        public static string ToString2(this XAttribute attribute, string defaultValue)
        {
            // Returns the raw text when the attribute is present. The one-argument form falls back
            // to an empty string.
            if (attribute == null)
            {
                return defaultValue;
            }

            return attribute.Value;
        }

        public static string ToString2(this XAttribute attribute)
        {
            return attribute.ToString2(string.Empty);
        }

        /// <summary>
        /// Returns true if the XName has an attribute of the name.
        /// </summary>
        public static bool HasAttribute(this XElement element, XName attributeName)
        {
            // A null element reports false instead of throwing; HasElement works the same way.
            return element != null && element.Attribute(attributeName) != null;
        }

        /// <summary>
        /// Returns the value if the attribute is not null, the defaultValue otherwise.
        /// </summary>
        public static string Value(this XAttribute attribute, string defaultValue)
        {
            // Gives the same result as ToString2 with a default; GoalLevelPart calls it as a plain
            // static method.
            return attribute == null ? defaultValue : attribute.Value;
        }

        /// <summary>
        /// Returns true if the XName has a child in the element.
        /// </summary>
        public static bool HasElement(this XElement element, XName elementName)
        {
            return element != null && element.Element(elementName) != null;
        }
    }
}
