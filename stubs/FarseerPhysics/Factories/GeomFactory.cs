// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the geometry factory.
using System;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Factories {
	/// <summary>Creates convex geoms centred on the body origin, vertices in order of increasing angle.</summary>
	public class GeomFactory {
		private static readonly GeomFactory _instance = new GeomFactory();

		private GeomFactory() {
		}

		public static GeomFactory Instance {
			get { return _instance; }
		}

		/// <summary>A regular polygon with numberOfEdges edges (at least 3) whose corners lie on the circle.</summary>
		public Geom CreateCircleGeom(Body body, float radius, int numberOfEdges) {
			int edges = Math.Max(3, numberOfEdges);
			Vertices vertices = new Vertices();
			for (int i = 0; i < edges; i++) {
				double angle = 2 * Math.PI * i / edges;
				vertices.Add(new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle))));
			}
			return new Geom(body, vertices);
		}

		public Geom CreateRectangleGeom(Body body, float width, float height) {
			float x = width / 2;
			float y = height / 2;
			Vertices vertices = new Vertices();
			vertices.Add(new Vector2(-x, -y));
			vertices.Add(new Vector2(x, -y));
			vertices.Add(new Vector2(x, y));
			vertices.Add(new Vector2(-x, y));
			return new Geom(body, vertices);
		}
	}
}
