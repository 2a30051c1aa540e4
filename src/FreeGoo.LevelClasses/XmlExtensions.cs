/*
 * Helpers that turn optional XML attributes into typed values. They return a default when the
 * attribute is missing and, for numbers, also when the text does not parse. Numbers are read with
 * the invariant culture, so the point is the decimal separator whatever the machine's locale.
 * Vector2 is the exception: without a default it requires the attribute and throws on bad text.
 */
using FarseerGames.FarseerPhysics.Mathematics;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses
{
    public static class XmlExtensions
    {
        /// <summary>
        /// Only text equal to "true", ignoring case, gives true. A present attribute with any other
        /// text, such as "1" or "yes", gives false, not the default.
        /// </summary>
        public static bool ToBool(this XAttribute source, bool defaultValue)
        {
            if (source == null)
            {
                return defaultValue;
            }
            else if (source.Value.ToUpperInvariant() == "TRUE")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool ToBool(this XAttribute source)
        {
            return ToBool(source, false);
        }

        public static double ToDouble(this XAttribute attribute, double defaultValue)
        {
            double value;

            // NumberStyles.Any accepts signs, exponents, currency symbols and thousands
            // separators; with the invariant culture, "1,000.5" parses as 1000.5.
            if (attribute == null ||
                !double.TryParse(attribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return defaultValue;
            }

            return value;
        }

        public static double ToDouble(this XAttribute attribute)
        {
            return ToDouble(attribute, 0);
        }


        public static float ToFloat(this XAttribute attribute, float defaultValue)
        {
            float value;

            if (attribute == null ||
                !float.TryParse(attribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return defaultValue;
            }

            return value;
        }

        public static float ToFloat(this XAttribute attribute)
        {
            return ToFloat(attribute, 0);
        }

        public static Vector2 ToVector2(this XAttribute attribute, Vector2 defaultValue)
        {
            if (attribute == null)
            {
                // A missing attribute gives a new vector with the default's components. A present
                // one is parsed strictly by the overload below, so bad text still throws.
                return new Vector2(defaultValue.X, defaultValue.Y);
            }
            else
                return attribute.ToVector2();
        }

        public static Vector2 ToVector2(this XAttribute attribute)
        {
            if (attribute == null)
            {
                throw new NullReferenceException("ToVector2 requires an value!");
            }
            
            Vector2 returnValue = new Vector2(0, 0);

            // Expects "x,y", so "12.5,-3" gives (12.5, -3). Fewer than two parts or an unparsable
            // number throws, and any extra parts are ignored.
            string[] values = attribute.Value.Split(new[] { ',' });
            returnValue.X = float.Parse(values[0], CultureInfo.InvariantCulture);
            returnValue.Y = float.Parse(values[1], CultureInfo.InvariantCulture);

            return returnValue;
        }

        public static int ToInt(this XAttribute attribute, int defaultValue)
        {
            int value;

            // Text outside the int range also fails to parse and yields the default.
            if (attribute == null ||
                !int.TryParse(attribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return defaultValue;
            }

            return value;
        }

        public static int ToInt(this XAttribute attribute)
        {
            return ToInt(attribute, 0);
        }

        /// <summary>
        /// Unlike XAttribute.ToString, which returns the whole name="value" text, this returns only
        /// the value, or the default when the attribute is absent.
        /// </summary>
        public static string ToString2(this XAttribute attribute, string defaultValue)
        {
            if (attribute == null)
            {
                return defaultValue;
            }
            else
            {
                return attribute.Value;
            }
        }

        public static string ToString2(this XAttribute attribute)
        {
            return ToString2(attribute, string.Empty);
        }

        /// <summary>
        /// A null element gives false instead of throwing.
        /// </summary>
        public static bool HasAttribute(this XElement element, XName attributeName)
        {
            return element != null && element.Attribute(attributeName) != null;
        }

        /// <summary>
        /// An absent attribute gives the default; a present but empty one gives the empty value.
        /// </summary>
        public static string Value(this XAttribute attribute, string defaultValue)
        {
            return attribute == null ? defaultValue : attribute.Value;
        }

        /// <summary>
        /// Checks only direct children, and gives false for a null element instead of throwing.
        /// </summary>
        public static bool HasElement(this XElement element, XName elementName)
        {
            return element != null && element.Element(elementName) != null;
        }
    }

}
