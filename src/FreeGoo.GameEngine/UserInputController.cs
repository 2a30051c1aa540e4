using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.FarSeer;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.GameEngine.Renderables.Particles.States;

namespace FreeGoo.GameEngine {

	/// <summary>
	/// Turns the player's mouse into picking up, dragging and dropping particles.
	/// </summary>
	public class UserInputController {
		#region Constants

		/// <summary>
		/// The acceleration with which the mouse spring drags a particle.
		/// </summary>
		public const float MouseSpringMaxAcceleration = 5000f;

		#endregion

		#region Fields

		private Particle _selectedParticle;
		private MouseSpring _mouseSpring;

		#endregion

		#region Constructors

		public UserInputController(Engine engine) {
			Engine = engine;
		}

		#endregion

		#region Properties

		public Engine Engine { get; private set; }
		public bool IsMouseDown { get; private set; }
		public Vector2 CursorPosition { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Picks up the nearest selectable particle under the cursor; a linked one only if it can be unlinked.
		/// </summary>
		public void MouseDown(Vector2 position) {
			// A second press before a release is ignored, so one particle is held at a time.
			if (IsMouseDown) {
				return;
			}
			IsMouseDown = true;
			CursorPosition = position;
			_selectedParticle = GetSelectableParticleAt(position);
			if (_selectedParticle == null) {
				return;
			}
			// The current state is passed on so a release without a drag can restore it.
			_selectedParticle.State = new Selected(_selectedParticle, _selectedParticle.State);
			_mouseSpring = new MouseSpring(_selectedParticle.Body, Vector2.Zero, position, MouseSpringMaxAcceleration);
			Engine.PhysicsSimulator.Add(_mouseSpring);
		}

		/// <summary>
		/// Drags the held particle; once it moved, a linked one loses its links.
		/// </summary>
		public void MouseMove(Vector2 position) {
			Selected selected = HeldParticleState();
			// A move to the same position does not start a drag. Links are deleted only on the
			// first real move, so a plain click keeps them.
			if (selected != null && position != CursorPosition) {
				if (!selected.DragStarted) {
					selected.DragStarted = true;
					_selectedParticle.DeleteLinks();
				}
				_mouseSpring.TargetPoint = position;
			}
			// Updated even when nothing is held, so MouseUp() without a position uses the latest
			// cursor.
			CursorPosition = position;
		}

		public void MouseUp() {
			MouseUp(CursorPosition);
		}

		/// <summary>
		/// Drops the held particle: it links, becomes a link, or falls free; without a drag nothing changes.
		/// </summary>
		public void MouseUp(Vector2 position) {
			if (!IsMouseDown) {
				return;
			}
			IsMouseDown = false;
			CursorPosition = position;
			Selected selected = HeldParticleState();
			// The spring is removed before the checks below, even if the held particle has since
			// been deleted or left Selected.
			if (_mouseSpring != null) {
				Engine.PhysicsSimulator.Remove(_mouseSpring);
				_mouseSpring = null;
			}
			Particle particle = _selectedParticle;
			_selectedParticle = null;
			// Null when nothing was picked, the particle is scheduled for delete, or it is no
			// longer Selected.
			if (selected == null) {
				return;
			}
			if (!selected.DragStarted) {
				particle.State = selected.PreviousState;
				return;
			}

			// Set Free before linking, because AddLink leaves a Selected particle in Selected
			// instead of making it Linked.
			particle.State = new Free(particle);
			ParticleConnectionTestResult result = particle.ParticleConnectionTest();
			if (result.ResultType == ParticleConnectionTestResultType.Multiple) {
				foreach (var linkable in result.WouldConnectTo) {
					particle.CreateLinkTo(linkable);
				}
			} else if (result.ResultType == ParticleConnectionTestResultType.Single) {
				particle.CreateLinkBetween(result.FirstLinkable, result.SecondLinkable);
				// Single: the particle owns the new link between the two and is itself marked for
				// deletion.
				particle.ScheduledForDelete = true;
			}
		}

		private Selected HeldParticleState() {
			if (_selectedParticle == null || _selectedParticle.ScheduledForDelete) {
				return null;
			}
			return _selectedParticle.State as Selected;
		}

		private Particle GetSelectableParticleAt(Vector2 position) {
			Particle nearest = null;
			float nearestDistance = float.MaxValue;
			foreach (Particle particle in Engine.Particles) {
				float distance = Vector2.Distance(particle.Position, position);
				// A linked particle is selectable only if it can be unlinked. The hit area is the
				// radius, and the nearest hit wins.
				bool selectable = particle.State.ParticleSelectableInState || (particle.IsLinked && particle.CanBeUnlinked);
				if (selectable && distance <= particle.Radius && distance < nearestDistance) {
					nearest = particle;
					nearestDistance = distance;
				}
			}
			return nearest;
		}

		#endregion
	}
}
