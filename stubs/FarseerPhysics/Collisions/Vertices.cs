// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): a plain list of polygon points.
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Collisions {
	public class Vertices : List<Vector2> {
	}
}
