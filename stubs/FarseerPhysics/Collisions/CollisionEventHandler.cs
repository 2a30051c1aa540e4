// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the collision callback; return false to skip the response.
namespace FarseerGames.FarseerPhysics.Collisions {
	public delegate bool CollisionEventHandler(Geom geometry1, Geom geometry2);
}
