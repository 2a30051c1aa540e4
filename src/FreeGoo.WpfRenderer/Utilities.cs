/*
 * Converts between WPF Point and physics Vector2; doubles narrow to float in one direction and
 * floats widen in the other.
 */
using System.Windows;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.WpfRenderer
{
    public static class Utilities
    {
        public static Vector2 PointToVector2(this Point point)
        {
            return new Vector2((float) point.X, (float) point.Y);
        }

        public static Point Vector2ToPoint(Vector2 vector2)
        {
            return new Point(vector2.X, vector2.Y);
        }
    }
}
