using System;
using System.Collections.Generic;
using System.Linq;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles.States;

namespace FreeGoo.GameEngine.Renderables.Particles {

	/// <summary>
	/// A goo ball: the player drops it near a structure and it links to it.
	/// </summary>
	public abstract class Particle : BodyRenderable, ILinkable {
		#region Constants

		/// <summary>
		/// The reach within which a particle links, before its LinkableDistanceLinkBias.
		/// </summary>
		public const float LinkableDistance = 90f;

		/// <summary>
		/// How much longer than the way between two linkables the way over a particle may be
		/// for the particle to lie between them.
		/// </summary>
		protected const float BetweenLinkablesTolerance = 1.1f;

		#endregion

		#region Fields

		private readonly List<Link> _links = new List<Link>();
		private ParticleState _state;

		#endregion

		#region Constructors

		/// <summary>
		/// Defaults: one to three link targets, breakpoint factor 1, and starting Free. Subclasses
		/// change these in their own constructors.
		/// </summary>
		protected Particle(Geom geom, float radius)
			:
			base(geom) {
			Radius = radius;
			MinimumLinkTargets = 1;
			MaximumLinkTargets = 3;
			LinkBreakpointFactor = 1f;
			CanBeUnlinked = true;
			State = new Free(this);
		}

		#endregion

		#region Properties

		public float Radius { get; private set; }
		public bool CanBeUnlinked { get; set; }
		public int MinimumLinkTargets { get; set; }
		public int MaximumLinkTargets { get; set; }

		/// <summary>
		/// Widens the reach within which the particle links: reach × (1 + bias).
		/// </summary>
		public float LinkableDistanceLinkBias { get; set; }

		/// <summary>
		/// Multiplies the breakpoint of the links the particle makes.
		/// </summary>
		public float LinkBreakpointFactor { get; set; }

		public ParticleState State {
			get { return _state; }
			set {
				_state = value;
				// Every state change also swaps the collision filter, so a state decides what the
				// particle hits.
				Geom.CollisionCategories = value.StateCollissionCatagory;
				Geom.CollidesWith = value.StateCollidesWith;
				StateChanged();
			}
		}

		public virtual bool IsLinked {
			get { return _links.Count > 0; }
		}

		public bool IsSleeping {
			get { return State is Sleeping; }
			set {
				// Setting false only wakes a sleeping particle; in any other state it does
				// nothing.
				if (value) {
					State = new Sleeping(this);
				} else if (IsSleeping) {
					State = new Free(this);
				}
			}
		}

		public bool IsSelected {
			get { return State is Selected; }
		}

		public Vector2 LinkAnchor {
			get { return Vector2.Zero; }
		}

		public IList<Link> Links {
			get { return _links; }
		}

		#endregion

		#region Methods

		public virtual bool AllowsLinkTo(ILinkable linkable) {
			return true;
		}

		public virtual bool AllowsLinkFrom(ILinkable linkable) {
			return true;
		}

		public Link CreateLinkTo(ILinkable linkable) {
			return CreateLinkBetween(this, linkable);
		}

		public void AddLink(Link link) {
			_links.Add(link);
			// A held particle stays Selected when a link is added; any other state becomes Linked.
			if (!(State is Linked) && !(State is Selected)) {
				State = new Linked(this);
			}
		}

		public void RemoveLink(Link link) {
			_links.Remove(link);
			// Only Linked falls back to Free; a Selected or Sleeping particle keeps its state when
			// it loses its last link.
			if (!IsLinked && State is Linked) {
				State = new Free(this);
			}
		}

		public void DeleteLinks() {
			// Loops over a copy, so _links may shrink while the links are deleted.
			foreach (Link link in _links.ToArray()) {
				link.Delete();
			}
		}

		/// <summary>
		/// Tells what the particle would link to if it were dropped where it is.
		/// </summary>
		public ParticleConnectionTestResult ParticleConnectionTest() {
			// Nearest first, which is why Take below keeps the closest ones.
			List<ILinkable> inReach = GetLinkablesInReach();

			ILinkable first = null;
			ILinkable second = null;
			float shortestDetour = float.MaxValue;
			for (int i = 0; i < inReach.Count; i++) {
				for (int j = i + 1; j < inReach.Count; j++) {
					float way = Vector2.Distance(inReach[i].Position, inReach[j].Position);
					float detour = Vector2.Distance(inReach[i].Position, Position) + Vector2.Distance(Position, inReach[j].Position) - way;
					// The way over the particle may exceed the straight way by at most 10%.
					// Example: linkables 100 apart, particle 55 and 50 from them: detour 5 ≤ 10,
					// so it lies between. Pairs already linked are skipped, and the smallest
					// detour wins.
					if (detour <= way * (BetweenLinkablesTolerance - 1) && detour < shortestDetour && !AreLinked(inReach[i], inReach[j])) {
						first = inReach[i];
						second = inReach[j];
						shortestDetour = detour;
					}
				}
			}
			if (first != null) {
				return new ParticleConnectionTestResult(ParticleConnectionTestResultType.Single, new List<ILinkable>(), first, second);
			}

			// The Count > 0 check matters when MinimumLinkTargets is 0: an empty reach then still
			// gives None.
			if (inReach.Count >= MinimumLinkTargets && inReach.Count > 0) {
				return new ParticleConnectionTestResult(
					ParticleConnectionTestResultType.Multiple, inReach.Take(MaximumLinkTargets).ToList(), null, null);
			}
			return new ParticleConnectionTestResult(ParticleConnectionTestResultType.None, new List<ILinkable>(), null, null);
		}

		public override void Delete() {
			ScheduledForDelete = true;
			DeleteLinks();
			Engine.Particles.Remove(this);
			base.Delete();
		}

		/// <summary>
		/// The base sets Engine first, which the next line needs.
		/// </summary>
		public override void AddToEngine(Engine engine) {
			base.AddToEngine(engine);
			Engine.Particles.Add(this);
		}

		public override void UpdatePhysics() {
			base.UpdatePhysics();
			State.PerformStatePhysicsAction();
		}

		/// <summary>
		/// Makes the link between the two linkables, owned by this particle.
		/// </summary>
		public Link CreateLinkBetween(ILinkable first, ILinkable second) {
			Link link = CreateActualLink(first, second);
			// Scaled after the link exists. For example, Strong's factor of 3 triples the
			// breakpoint the factory set.
			link.Joint.Breakpoint *= LinkBreakpointFactor;
			return link;
		}

		protected virtual Link CreateActualLink(ILinkable first, ILinkable second) {
			return MixedFactory.CreatePinJointLinkBetweenLinkableObjects(Engine, first, second, this);
		}

		/// <summary>
		/// The linked particles and body hooks within reach that allow the link, nearest first.
		/// </summary>
		private List<ILinkable> GetLinkablesInReach() {
			// Other particles count only when linked and not held; body hooks count in any case.
			IEnumerable<ILinkable> linkables = Engine.Particles
				.Where(particle => particle != this && particle.IsLinked && !particle.IsSelected)
				.Cast<ILinkable>()
				.Concat(Engine.Renderables.OfType<BodyHook>());
			return linkables
				.Where(linkable => Vector2.Distance(linkable.Position, Position) <= LinkableDistance * (1 + LinkableDistanceLinkBias)
					&& AllowsLinkTo(linkable) && linkable.AllowsLinkFrom(this))
				.OrderBy(linkable => Vector2.Distance(linkable.Position, Position))
				.ToList();
		}

		private static bool AreLinked(ILinkable first, ILinkable second) {
			// Checks only first's links, but a match at either end counts.
			return first.Links.Any(link => link.First == second || link.Second == second);
		}

		#endregion
	}
}
