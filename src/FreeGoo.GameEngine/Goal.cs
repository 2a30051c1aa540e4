/*
 * A goal collects the particles it accepts. On each physics step it first rescues accepted
 * particles within RescueRange by marking them for deletion and counting them. It then pulls
 * accepted particles within VacuumRange toward its position. A particle is accepted when it is
 * unlinked and either the accept-all flag is set or its runtime type name appears in the
 * comma-separated string given to the constructor. Adding the goal to an engine registers it in
 * Engine.Goals, Delete removes it, and a Rotator behavior with speed 0.75 is attached at
 * construction.
 */
using System;
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Behaviors;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.GameEngine {

	/// <summary>
	/// A goal for particles.
	/// </summary>
	public class Goal : Renderable {
		#region Constants

		/// <summary>
		/// The distance at which a goal will collect and draw in particles.
		/// </summary>
		protected const float DefaultVacuumRange = 32f;

		/// <summary>
		/// The strength of the vacuum.
		/// </summary>
		protected const float DefaultVacuumStrength = 200f;

		/// <summary>
		/// The distance at which a goal will rescue particles.
		/// </summary>
		protected const float DefaultRescueRange = 4f;

		#endregion

		#region Fields

		/// <summary>
		/// Holds the tokens exactly as the comma split produced them. It stays null when the string
		/// was ALL, which Accepts tolerates because the AcceptsAll check short-circuits before the
		/// list is read.
		/// </summary>
		private List<String> _acceptsParticleTypes;
		private Vector2 position;
		private float rotation;
		private bool acceptsAll;
		private float vacuumRange;
		private float rescueRange;
		private int rescuedCount;
		private float vacuumStrength;

		#endregion

		#region Constructors

		public Goal(Vector2 position, String acceptsParticleTypes) {
			Position = position;
			SetAcceptsParticleTypes(acceptsParticleTypes);
			VacuumRange = DefaultVacuumRange;
			RescueRange = DefaultRescueRange;
			VacuumStrength = DefaultVacuumStrength;
			AddBehavior(new Rotator(this) { Speed = 0.75f });
		}

		#endregion

		#region Properties

		public override Vector2 Position {
			get { return position; }
			set { position = value; }
		}

		public override float Rotation {
			get { return rotation; }
			set { rotation = value; }
		}

		public bool AcceptsAll { get => acceptsAll; set => acceptsAll = value; }
		public float VacuumRange { get => vacuumRange; set => vacuumRange = value; }
		public float RescueRange { get => rescueRange; set => rescueRange = value; }
		public int RescuedCount { get => rescuedCount; set => rescuedCount = value; }
		public float VacuumStrength { get => vacuumStrength; set => vacuumStrength = value; }

		#endregion

		#region Methods

		public override void AddToEngine(Engine engine) {
			base.AddToEngine(engine);
			Engine.Goals.Add(this);
		}

		public override void Delete() {
			base.Delete();
			Engine.Goals.Remove(this);
		}

		/// <summary>
		/// A linked particle is never accepted, whatever its type.
		/// </summary>
		public bool Accepts(Particle particle) {
			return
				!particle.IsLinked
					&& (
						AcceptsAll
							|| _acceptsParticleTypes.Contains(particle.GetType().Name)
					);
		}

		public override void UpdatePhysics() {
			base.UpdatePhysics();
			RescueParticles();
			VacuumParticles();
		}

		public override void UpdateGraphics() {
			base.UpdateGraphics();
		}

		private void RescueParticles() {
			IList<Particle> nearbyParticles =
				Engine.GetParticlesNearPosition(Position, RescueRange);
			foreach (Particle nearbyParticle in nearbyParticles) {
				if (Accepts(nearbyParticle)) {
					// Deletion is only scheduled here, and RescuedCount goes up by one for each
					// accepted particle found in range.
					nearbyParticle.ScheduledForDelete = true;
					RegisterRescuedParticle(nearbyParticle);
				}
			}
		}

		/// <summary>
		/// Uses vacuum to attract particles to the goal.
		/// </summary>
		private void VacuumParticles() {
			IList<Particle> nearbyParticles =
				Engine.GetParticlesNearPosition(Position, VacuumRange);
			foreach (Particle nearbyParticle in nearbyParticles) {
				if (PullsOn(nearbyParticle)) {
					Vector2 force = Position - nearbyParticle.Body.Position;
					float distance = force.Length();
					// powerFactor falls linearly from 1 at the centre to 0 at VacuumRange. Because
					// force is not normalized, the pull is strength × (1 − d/R) × d × mass. For
					// example, d=16 and R=32 give 200 × 0.5 × 16 = 1600 per unit of mass, which is
					// the peak, reached at half the range. Scaling by mass gives every particle
					// the same acceleration at a given distance.
					float powerFactor = 1f - distance / VacuumRange;

					Vector2 vacuumForce = VacuumStrength * (powerFactor * force * nearbyParticle.Body.Mass);
					nearbyParticle.Body.ApplyForce(vacuumForce);
				}
			}
		}

		private bool PullsOn(Particle particle) {
			return
				Accepts(particle);
		}

		private void RegisterRescuedParticle(Particle particle) {
			++RescuedCount;
		}

		private void SetAcceptsParticleTypes(String acceptsParticleTypes) {
			// The comparison ignores case, so "all" also sets AcceptsAll. Otherwise the tokens are
			// stored untrimmed and must equal a particle class name exactly, spaces included. A
			// null string throws on ToUpperInvariant.
			if (acceptsParticleTypes.ToUpperInvariant().Equals("ALL")) {
				AcceptsAll = true;
			} else {
				String[] tokens = acceptsParticleTypes.Split(',');
				_acceptsParticleTypes = new List<string>();
				_acceptsParticleTypes.AddRange(tokens);
			}
		}

		#endregion
	}
}
