/*
 * Holds a level's renderables, particles, links and goals together with a Farseer physics
 * simulator. Setting CurrentLevel clears the old contents, brackets the level's own copy into the
 * engine with the renderer factory's hooks, and raises LevelLoaded. ProgressUntil advances game
 * time in fixed 0.01 s steps. Each step lets every renderable act, runs the simulator, marks links
 * whose joints broke and deletes whatever is scheduled for deletion. One graphics update through
 * the factory follows each call, and stopwatch timings and frame counts are kept for statistics.
 */
using System;
using System.Collections.Generic;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Interfaces;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.GameEngine.Tasks;

namespace FreeGoo.GameEngine {

	/// <summary>
	/// Runs the physics of a level and hands its renderables to the renderers.
	/// </summary>
	public class Engine {
		#region Constants

		/// <summary>
		/// The length of one fixed physics step, in seconds.
		/// </summary>
		public const float PhysicsTimeStep = 0.01f;

		public const CollisionCategory StaticCollisionCategory = CollisionCategory.Cat1;
		public const CollisionCategory LinkedParticleCollisionCategory = CollisionCategory.Cat2;
		public const CollisionCategory FreeParticleCollisionCategory = CollisionCategory.Cat3;

		#endregion

		#region Fields

		private ILevel _currentLevel;
		/// <summary>
		/// Physics steps run since construction; neither loading a level nor ResetStatistics zeroes
		/// it, so the times passed to ProgressUntil count from the engine's start.
		/// </summary>
		private int _physicsStepCount;
		private readonly Stopwatch _statisticsStopwatch = new Stopwatch();

		#endregion

		#region Constructors

		public Engine(Vector2 size, IRendererFactory rendererFactory) {
			Size = size;
			RendererFactory = rendererFactory;
			// Gives the factory its back-reference to this engine before any renderable is added.
			rendererFactory.Engine = this;
			Renderables = new List<Renderable>();
			Particles = new List<Particle>();
			Links = new List<Link>();
			Goals = new List<Goal>();
			Random = new Random();
			UserInputController = new UserInputController(this);
			PhysicsSimulator = new PhysicsSimulator(MixedFactory.Gravity);
			_statisticsStopwatch.Start();
		}

		#endregion

		#region Events

		public event EventHandler LevelLoaded;

		#endregion

		#region Properties

		public Vector2 Size { get; private set; }
		public IRendererFactory RendererFactory { get; private set; }
		public PhysicsSimulator PhysicsSimulator { get; private set; }
		public List<Renderable> Renderables { get; private set; }
		public List<Particle> Particles { get; private set; }
		public List<Link> Links { get; private set; }
		public List<Goal> Goals { get; private set; }
		public Random Random { get; private set; }
		public Task Task { get; set; }
		public UserInputController UserInputController { get; private set; }
		public int RenderFrameCount { get; private set; }
		public int PhysicsFrameCount { get; private set; }

		/// <summary>
		/// Seconds spent in physics steps since the statistics were reset.
		/// </summary>
		public double PhysicsTime { get; private set; }

		/// <summary>
		/// Seconds spent updating graphics since the statistics were reset.
		/// </summary>
		public double RenderTime { get; private set; }

		/// <summary>
		/// Any assignment, even of the same level, reloads it from scratch.
		/// </summary>
		public ILevel CurrentLevel {
			get { return _currentLevel; }
			set {
				_currentLevel = value;
				LoadLevel();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clear runs first, so the old renderables are deleted and a fresh simulator receives the
		/// new level.
		/// </summary>
		public void LoadLevel() {
			Clear();
			RendererFactory.DoBeforeCopyLevelToEngine();
			CurrentLevel.CopyToEngine(this);
			RendererFactory.DoAfterCopyLevelToEngine();
			if (LevelLoaded != null) {
				LevelLoaded(this, EventArgs.Empty);
			}
		}

		public void Add(Renderable renderable) {
			// The renderable registers itself with the engine first; only then does the factory
			// give it a renderer.
			renderable.AddToEngine(this);
			RendererFactory.SetRenderer(renderable);
		}

		public Renderable GetRenderableById(string id) {
			// Returns the first match, or null when no identifier matches.
			return Renderables.Find(renderable => renderable.Identifier == id);
		}

		public IList<Particle> GetParticlesNearPosition(Vector2 position, float radius) {
			// The radius is inclusive: a particle exactly radius away counts.
			return Particles.FindAll(particle => Vector2.Distance(particle.Position, position) <= radius);
		}

		/// <param name="toSegment">True: the distance to the link's segment counts; false: the distance to its middle.</param>
		public IList<Link> GetLinksNearPosition(Vector2 position, float radius, bool toSegment) {
			return Links.FindAll(link => {
				Vector2 start = link.LinkStart;
				Vector2 end = link.LinkEnd;
				if (!toSegment) {
					return Vector2.Distance((start + end) * 0.5f, position) <= radius;
				}
				// Projects the position onto the segment as a fraction of its length, clamped to
				// 0..1. A zero-length link falls back to its start. E.g. start (0,0), end (10,0)
				// and position (15,3) give 1.5, clamped to 1, so the distance is about 5.83.
				Vector2 line = end - start;
				float lengthSquared = line.LengthSquared();
				float along = lengthSquared > 0 ? Vector2.Dot(position - start, line) / lengthSquared : 0;
				along = Math.Max(0, Math.Min(1, along));
				return Vector2.Distance(start + line * along, position) <= radius;
			});
		}

		/// <summary>
		/// Runs fixed physics steps until the given time, then updates the graphics once.
		/// </summary>
		public void ProgressUntil(float seconds) {
			double start = _statisticsStopwatch.Elapsed.TotalSeconds;
			// Runs every step whose end time is no later than seconds, e.g. after 3 steps and with
			// seconds 0.05 it runs steps 4 and 5. A time behind the steps already run runs none
			// and only renders.
			while ((_physicsStepCount + 1) * PhysicsTimeStep <= seconds) {
				UpdatePhysics();
				++_physicsStepCount;
			}
			double middle = _statisticsStopwatch.Elapsed.TotalSeconds;
			PhysicsTime += middle - start;

			RendererFactory.BeforeUpdate();
			// Iterates a copy so renderables may be added or deleted during the update.
			foreach (Renderable renderable in Renderables.ToArray()) {
				renderable.UpdateGraphics();
			}
			RendererFactory.AfterUpdate();
			++RenderFrameCount;
			RenderTime += _statisticsStopwatch.Elapsed.TotalSeconds - middle;
		}

		/// <summary>
		/// Leaves _physicsStepCount alone, so game time is not restarted.
		/// </summary>
		public void ResetStatistics() {
			RenderFrameCount = 0;
			PhysicsFrameCount = 0;
			PhysicsTime = 0;
			RenderTime = 0;
		}

		private void UpdatePhysics() {
			// Renderables act before the simulator step, so the positions, velocities and forces
			// they set take effect in it.
			foreach (Renderable renderable in Renderables.ToArray()) {
				renderable.UpdatePhysics();
			}
			PhysicsSimulator.Update(PhysicsTimeStep);
			// Broken links are only marked here, because deleting a link removes it from Links,
			// which this loop is walking; the loop below deletes them.
			foreach (Link link in Links) {
				if (link.Joint.IsBroken) {
					link.ScheduledForDelete = true;
				}
			}
			// A copy again, since each Delete changes the engine's lists.
			foreach (Renderable renderable in Renderables.ToArray()) {
				if (renderable.ScheduledForDelete) {
					renderable.Delete();
				}
			}
			++PhysicsFrameCount;
		}

		private void Clear() {
			foreach (Renderable renderable in Renderables.ToArray()) {
				renderable.Delete();
			}
			// A new simulator drops anything still held by the old one; the current task is
			// cleared too.
			PhysicsSimulator = new PhysicsSimulator(MixedFactory.Gravity);
			Task = null;
		}

		#endregion
	}
}
