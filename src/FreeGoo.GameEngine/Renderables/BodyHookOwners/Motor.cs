/*
 * A wheel without gravity held at its construction position. Each physics step overwrites its
 * body's position, zeroes its linear velocity and sets its angular velocity to
 * TargetAngularVelocity. When added to an engine it places its hook count of body hooks evenly on
 * a circle of the hook radius around that position.
 */
using System;
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.GameEngine.Renderables.BodyHookOwners {

	/// <summary>
	/// A wheel held at its position that turns at TargetAngularVelocity, with body hooks on its rim.
	/// </summary>
	public class Motor : BodyRenderable {
		#region Constants

		public const float BodyHookRadius = 8f;

		#endregion

		#region Fields

		private readonly Vector2 _worldPosition;
		private readonly float _hookRadius;
		private readonly int _hookCount;

		#endregion

		#region Constructors

		public Motor(Geom geom, Vector2 worldPosition, float hookRadius, int hookCount)
			:
			base(geom) {
			_worldPosition = worldPosition;
			_hookRadius = hookRadius;
			_hookCount = hookCount;
			BodyHooks = new List<BodyHook>();
			Body.IgnoreGravity = true;
		}

		#endregion

		#region Properties

		public float TargetAngularVelocity { get; set; }
		public IList<BodyHook> BodyHooks { get; private set; }

		#endregion

		#region Methods

		public override void AddToEngine(Engine engine) {
			base.AddToEngine(engine);
			for (int i = 0; i < _hookCount; i++) {
				// Even spacing, e.g. 4 hooks at radius 50 get offsets (50,0), (0,50), (-50,0) and
				// (0,-50); a count of 0 makes none.
				double angle = 2 * Math.PI * i / _hookCount;
				Vector2 rim = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * _hookRadius;
				BodyHooks.Add(MixedFactory.CreateBodyHook(engine, this, _worldPosition + rim, BodyHookRadius));
			}
		}

		public override void Delete() {
			// The hooks are deleted after the base, and each hook also deletes the links joined to
			// it.
			base.Delete();
			foreach (BodyHook bodyHook in BodyHooks) {
				bodyHook.Delete();
			}
		}

		public override void UpdatePhysics() {
			base.UpdatePhysics();
			// Renderables update before the simulator steps, so the step always starts from this
			// pinned position and chosen speed.
			Body.Position = _worldPosition;
			Body.LinearVelocity = Vector2.Zero;
			Body.AngularVelocity = TargetAngularVelocity;
		}

		#endregion
	}
}
