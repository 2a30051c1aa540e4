// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the 2D vector value type.
using System;
using System.Globalization;

namespace FarseerGames.FarseerPhysics.Mathematics {
	public struct Vector2 {
		public float X;
		public float Y;

		public Vector2(float x, float y) {
			X = x;
			Y = y;
		}

		public static Vector2 Zero {
			get { return new Vector2(0, 0); }
		}

		public float Length() {
			return (float)Math.Sqrt(X * X + Y * Y);
		}

		public float LengthSquared() {
			return X * X + Y * Y;
		}

		/// <summary>Scales this vector to length 1; a zero vector is left unchanged.</summary>
		internal void Normalize() {
			// Normalize is internal in this stub, so code outside this assembly cannot call it,
			// while the library's Normalize is public.
			float length = Length();
			if (length > 0) {
				X /= length;
				Y /= length;
			}
		}

		public static float Dot(Vector2 a, Vector2 b) {
			return a.X * b.X + a.Y * b.Y;
		}

		public static float Distance(Vector2 a, Vector2 b) {
			return (a - b).Length();
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.X + b.X, a.Y + b.Y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2(a.X - b.X, a.Y - b.Y);
		}

		public static Vector2 operator -(Vector2 a) {
			return new Vector2(-a.X, -a.Y);
		}

		public static Vector2 operator *(Vector2 a, float scale) {
			return new Vector2(a.X * scale, a.Y * scale);
		}

		public static Vector2 operator *(float scale, Vector2 a) {
			return new Vector2(a.X * scale, a.Y * scale);
		}

		public static Vector2 operator /(Vector2 a, float divisor) {
			return new Vector2(a.X / divisor, a.Y / divisor);
		}

		public static bool operator ==(Vector2 a, Vector2 b) {
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(Vector2 a, Vector2 b) {
			return !(a == b);
		}

		public override bool Equals(object obj) {
			return obj is Vector2 && this == (Vector2)obj;
		}

		public override int GetHashCode() {
			return X.GetHashCode() ^ (Y.GetHashCode() * 397);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "{{X:{0} Y:{1}}}", X, Y);
		}
	}
}
