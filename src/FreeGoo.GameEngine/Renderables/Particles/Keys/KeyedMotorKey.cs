/*
 * A key particle that also carries a KeyedMotor.Direction value. Its linking rules come unchanged
 * from Key, so it still links only to a Keyhole.
 */
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;
using FreeGoo.GameEngine.Renderables.Particles.States;

namespace FreeGoo.GameEngine.Renderables.Particles.Keys {
	public class KeyedMotorKey : Key {
		public KeyedMotorKey(Geom geom, float radius)
			:
			base(geom, radius) {
		}

		public KeyedMotor.Direction Direction { get; set; }
	}
}
