/*
 * These static helpers assemble bodies, geoms and renderables, or links between linkable objects,
 * and register each result with the engine before returning it. Body masses come from area times
 * density, so shapes of equal density keep the same mass per unit of area. All three link kinds
 * get the shared PinJointSoftness and a breakpoint proportional to their target distance.
 * InternalCreateRectangle is the one helper that builds without adding, which leaves registration
 * to its callers.
 */
using System;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.GameEngine {

	/// <summary>
	/// Factory for assembling larger game objects.
	/// </summary>
	public static class MixedFactory {
		/// <summary>
		/// This is the density used for fixed rectangles and motors, and ParticleFactory.Density
		/// takes its value from it.
		/// </summary>
		public static readonly float Density = 1;
		/// <summary>
		/// This is multiplied by a link's TargetDistance to give its joint breakpoint.
		/// </summary>
		public static readonly float PinJointBreakpoint = 0.25f;
		public static readonly Vector2 Gravity = new Vector2(0, 500);
		public static readonly int DefaultCircleEdges = 20;
		public static readonly float DefaultPinJointSoftness = 0.0045f;

		/// <summary>
		/// These must be the same if you don't want nastiness.
		/// </summary>
		private static float _pinJointSoftness = DefaultPinJointSoftness;

		/// <summary>
		/// These must be the same if you don't want nastiness.
		/// </summary>
		public static float PinJointSoftness {
			get {
				return _pinJointSoftness;
			}

			set {
				_pinJointSoftness = value;
			}
		}

		public static BodyRenderable CreateRectangle(
			Engine engine,
			Vector2 position,
			Vector2 size,
			float density,
			float angle) {
			BodyRenderable result =
				InternalCreateRectangle(engine, position, size, density, angle);
			engine.Add(result);
			return result;
		}

		public static BodyRenderable CreateFixedRectangle(
			Engine engine,
			Vector2 position,
			Vector2 size,
			float angle) {
			BodyRenderable result = InternalCreateRectangle(
									engine,
									position,
									size,
									Density,
									angle
								);
			// The body is made static before engine.Add, so the renderable is registered already
			// fixed in place.
			result.Body.IsStatic = true;
			engine.Add(result);
			return result;
		}

		public static BodyRenderable CreateCircle(
			Engine engine,
			Vector2 position,
			float radius,
			float density,
			float angle,
			int edges) {
			// Mass is density × πr², so radius 8 at density 1 gives about 201.
			Body body = BodyFactory.Instance.CreateCircleBody(
				radius,
				(float)(density * Math.PI * radius * radius)
			);
			body.Position = position;
			Geom geom = GeomFactory.Instance.CreateCircleGeom(body, radius, edges);
			body.Rotation = angle;
			BodyRenderable result = new BodyRenderable(geom);
			engine.Add(result);
			return result;
		}

		public static Link CreatePinJointLinkBetweenLinkableObjects(
			Engine engine,
			ILinkable first,
			ILinkable second,
			ILinkable owningLinkable) {
			Link result =
				new PinJointLink(first, second, owningLinkable);
			result.Joint.Softness = PinJointSoftness;
			// The breakpoint grows with link length: a TargetDistance of 40 gives 0.25 × 40 = 10.
			result.Joint.Breakpoint = PinJointBreakpoint * result.TargetDistance;
			engine.Add(result);
			return result;
		}

		public static Link CreateSliderJointLinkBetweenLinkableObjects(
			Engine engine,
			ILinkable first,
			ILinkable second,
			ILinkable owningLinkable) {
			Link result =
				new SliderJointLink(first, second, owningLinkable);
			result.Joint.Softness = PinJointSoftness;
			result.Joint.Breakpoint = PinJointBreakpoint * result.TargetDistance;
			engine.Add(result);
			return result;
		}

		public static Link CreateStringLinkBetweenLinkableObjects(
			Engine engine,
			ILinkable first,
			ILinkable second,
			ILinkable owningLinkable) {
			Link result =
				new StringLink(first, second, owningLinkable);
			// This uses the same softness and breakpoint rule as the pin and slider links, so all
			// three link kinds break at the same fraction of their length.
			result.Joint.Softness = PinJointSoftness;
			result.Joint.Breakpoint = PinJointBreakpoint * result.TargetDistance;
			engine.Add(result);
			return result;
		}

		public static Goal CreateGoal(
			Engine engine,
			Vector2 position,
			string acceptsGooTypes) {
			Goal result =
				new Goal(position, acceptsGooTypes);
			engine.Add(result);
			return result;
		}

		public static BodyHook CreateBodyHook(
			Engine engine,
			BodyRenderable owningBodyRenderable,
			Vector2 worldPosition,
			float radius) {
			BodyHook result =
				new BodyHook(owningBodyRenderable, worldPosition, radius);
			engine.Add(result);
			return result;
		}

		public static Motor CreateMotor(
			Engine engine,
			Vector2 worldPosition,
			float hookRadius,
			int hookCount) {
			// The hook count also sets the number of edges of the circle geom, so a motor with 6
			// hooks gets a six-sided collision shape.
			Body body = BodyFactory.Instance.CreateCircleBody(
				hookRadius,
				(float)(Density * Math.PI * hookRadius * hookRadius)
			);
			body.Position = worldPosition;
			Geom geom = GeomFactory.Instance.CreateCircleGeom(body, hookRadius, hookCount);
			Motor result =
				new Motor(geom, worldPosition, hookRadius, hookCount);
			engine.Add(result);
			return result;
		}

		public static KeyedMotor CreateKeyedMotor(
			Engine engine,
			Vector2 worldPosition,
			float hookRadius,
			int hookCount) {
			// The construction matches CreateMotor and differs only in producing a KeyedMotor.
			Body body = BodyFactory.Instance.CreateCircleBody(
				hookRadius,
				(float)(Density * Math.PI * hookRadius * hookRadius)
			);
			body.Position = worldPosition;
			Geom geom = GeomFactory.Instance.CreateCircleGeom(body, hookRadius, hookCount);
			KeyedMotor result =
				new KeyedMotor(geom, worldPosition, hookRadius, hookCount);
			engine.Add(result);
			return result;
		}

		internal static BodyRenderable InternalCreateRectangle(
			Engine engine,
			Vector2 position,
			Vector2 size,
			float density,
			float angle) {
			// Mass is width × height × density, so a 10 × 20 rectangle at density 1 gives 200. The
			// result is not added to the engine here.
			Body body = BodyFactory.Instance.CreateRectangleBody(
				size.X,
				size.Y,
				size.X * size.Y * density
				);
			body.Position = position;
			Geom geom = GeomFactory.Instance.CreateRectangleGeom(body, size.X, size.Y);
			body.Rotation = angle;
			BodyRenderable result = new BodyRenderable(geom);
			return result;
		}
	}
}
