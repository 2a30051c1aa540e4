/*
 * A motor with a keyhole at its centre: each physics step its target angular velocity is reset to
 * zero and then set from the direction of any key linked into the keyhole, before Motor applies it
 * to the body.
 */
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles.Keys;

namespace FreeGoo.GameEngine.Renderables.BodyHookOwners {

	/// <summary>
	/// A motor that turns only while a key is linked into its keyhole, in the key's direction.
	/// </summary>
	public class KeyedMotor : Motor {
		/// <summary>
		/// Values multiply the running speed; Backward is another name for Reverse.
		/// </summary>
		public enum Direction {
			Reverse = -1,
			Zero = 0,
			Forward = 1,
			Backward = Reverse
		}

		public KeyedMotor(Geom geom, Vector2 worldPosition, float hookRadius, int hookCount)
			:
			base(geom, worldPosition, hookRadius, hookCount) {
		}

		public Keyhole Keyhole { get; private set; }
		public float WantedAngularVelocityWhenRunning { get; set; }

		public override void AddToEngine(Engine engine) {
			base.AddToEngine(engine);
			// The keyhole is made only after the base has added the body, at the motor's position,
			// with the same radius as the rim hooks.
			Keyhole = new Keyhole(this, Position, BodyHookRadius);
			engine.Add(Keyhole);
		}

		public override void Delete() {
			base.Delete();
			Keyhole.Delete();
		}

		public override void UpdatePhysics() {
			// Resetting each step stops the motor once the key is unlinked. With several keys the
			// last one in Keyhole.Links wins; e.g. a running speed of 2 and a Reverse key give -2.
			TargetAngularVelocity = 0;
			foreach (Link link in Keyhole.Links) {
				KeyedMotorKey key = (link.First as KeyedMotorKey) ?? (link.Second as KeyedMotorKey);
				if (key != null) {
					TargetAngularVelocity = WantedAngularVelocityWhenRunning * (int)key.Direction;
				}
			}
			base.UpdatePhysics();
		}
	}
}
