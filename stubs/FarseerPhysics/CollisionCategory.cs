// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the collision category bit flags.
using System;

namespace FarseerGames.FarseerPhysics {
	[Flags]
	public enum CollisionCategory {
		None = 0,
		Cat1 = 1,
		Cat2 = 2,
		Cat3 = 4,
		All = int.MaxValue
	}
}
