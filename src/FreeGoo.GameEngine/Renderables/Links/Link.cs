/*
 * Base of the links between two linkables; a subclass builds the joint. Adding to an engine puts
 * the link in the engine's Links list, its joint in the simulator and the link in both ends'
 * lists, and deleting undoes each of these. Its Position is the midpoint and its Rotation the
 * angle of the line from First to Second. Each physics step TargetDistance eases toward
 * WantedTargetDistance.
 */
using System;
using FarseerGames.FarseerPhysics.Dynamics.Joints;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.GameEngine.Renderables.Links {

	/// <summary>
	/// A joint between two linkables.
	/// </summary>
	public abstract class Link : Renderable {
		#region Constants

		/// <summary>
		/// The share of the way to WantedTargetDistance that TargetDistance goes each physics step.
		/// </summary>
		protected const float TargetDistanceEasing = 0.05f;

		#endregion

		#region Constructors

		/// <summary>
		/// The subclass constructor must set Joint before AddToEngine, which hands it to the
		/// simulator.
		/// </summary>
		protected Link(ILinkable first, ILinkable second, ILinkable owningLinkable) {
			First = first;
			Second = second;
			OwningLinkable = owningLinkable;
		}

		#endregion

		#region Properties

		public ILinkable First { get; private set; }
		public ILinkable Second { get; private set; }
		public ILinkable OwningLinkable { get; private set; }
		public Joint Joint { get; protected set; }
		public abstract float TargetDistance { get; set; }
		public float WantedTargetDistance { get; set; }

		public Vector2 LinkStart {
			get { return First.Position; }
		}

		public Vector2 LinkEnd {
			get { return Second.Position; }
		}

		public override Vector2 Position {
			get { return (LinkStart + LinkEnd) * 0.5f; }
		}

		public override float Rotation {
			get {
				Vector2 line = LinkEnd - LinkStart;
				// Radians in (-π, π], e.g. from (0,0) to (0,10) gives π/2.
				return (float)Math.Atan2(line.Y, line.X);
			}
		}

		#endregion

		#region Methods

		public override void AddToEngine(Engine engine) {
			base.AddToEngine(engine);
			Engine.Links.Add(this);
			Engine.PhysicsSimulator.Add(Joint);
			First.AddLink(this);
			Second.AddLink(this);
		}

		public override void Delete() {
			base.Delete();
			Engine.Links.Remove(this);
			Engine.PhysicsSimulator.Remove(Joint);
			First.RemoveLink(this);
			Second.RemoveLink(this);
		}

		public override void UpdatePhysics() {
			base.UpdatePhysics();
			if (TargetDistance != WantedTargetDistance) {
				// Moves 5% of the remaining gap each step, e.g. a target of 100 and a wanted 120
				// give 101, then 101.95.
				TargetDistance += (WantedTargetDistance - TargetDistance) * TargetDistanceEasing;
			}
		}

		#endregion
	}
}
