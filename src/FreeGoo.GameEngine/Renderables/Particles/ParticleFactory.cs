/*
 * Every particle kind is built the same way. A circular body gets mass Density × πr² and is placed
 * at the given position. An eight-edge circle geom is added, the particle subclass wraps that
 * geom, and the particle is registered with the engine before it is returned. Only balloons
 * differ: their mass is cut to a fifth, and they get a buoyancy value derived from the same area.
 * Each create method uses the radius it is passed rather than the radius constants.
 */
using System;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles.Keys;

namespace FreeGoo.GameEngine.Renderables.Particles {

	/// <summary>
	/// Factory for Particle objects and its subclasses.
	/// </summary>
	public static class ParticleFactory {
		public const float DefaultSimpleParticleRadius = 8.0f;
		public const float DefaultHookParticleRadius = 8.0f;
		public const float DefaultMultiLinkParticleRadius = 8.0f;
		public const float DefaultChainParticleRadius = 6.4f;
		public const float DefaultRopeParticleRadius = 6.4f;
		public const float DefaultBalloonParticleRadius = 9.6f;
		public const float DefaultStrongParticleRadius = 9.6f;
		public const float DefaultKeyParticleRadius = 4.0f;
		/// <summary>
		/// This mass multiplier makes a balloon weigh a fifth of a plain particle of the same size.
		/// </summary>
		public const float BalloonDensityFactor = 0.2f;
		public const int ParticleEdges = 8;
		public const float BalloonBuoyancy = 4f;
		/// <summary>
		/// The value is copied from MixedFactory.Density at type initialization, so particles and
		/// mixed-factory shapes share one density.
		/// </summary>
		public static readonly float Density = MixedFactory.Density;

		public static Particle CreateSimpleParticle(
			Engine engine,
			Vector2 position,
			float radius) {
			// Mass is Density × πr²; a radius of 8 gives about 201.
			Body body = BodyFactory.Instance.CreateCircleBody(
				radius,
				(float)(Density * Math.PI * radius * radius)
			);
			body.Position = position;
			FarseerGames.FarseerPhysics.Collisions.Geom geom =
				GeomFactory.Instance.CreateCircleGeom(body, radius, ParticleEdges);
			Particle result =
				new Simple(geom, radius);
			engine.Add(result);
			return result;
		}

		public static Particle CreateMultiLinkParticle(
			Engine engine,
			Vector2 position,
			float radius) {
			Body body = BodyFactory.Instance.CreateCircleBody(
				radius,
				(float)(Density * Math.PI * radius * radius)
			);
			body.Position = position;
			FarseerGames.FarseerPhysics.Collisions.Geom geom =
				GeomFactory.Instance.CreateCircleGeom(body, radius, ParticleEdges);
			Particle result =
				new MultiLink(geom, radius);
			engine.Add(result);
			return result;
		}

		public static Particle CreateStrongParticle(
			Engine engine,
			Vector2 position,
			float radius) {
			Body body = BodyFactory.Instance.CreateCircleBody(
				radius,
				(float)(Density * Math.PI * radius * radius)
			);
			body.Position = position;
			FarseerGames.FarseerPhysics.Collisions.Geom geom =
				GeomFactory.Instance.CreateCircleGeom(body, radius, ParticleEdges);
			Particle result =
				new Strong(geom, radius);
			engine.Add(result);
			return result;
		}

		/// <summary>
		/// Returning the concrete Chain type lets callers use its own members without a cast.
		/// </summary>
		public static Chain CreateChainParticle(
			Engine engine,
			Vector2 position,
			float radius) {
			Body body = BodyFactory.Instance.CreateCircleBody(
				radius,
				(float)(Density * Math.PI * radius * radius)
			);
			body.Position = position;
			FarseerGames.FarseerPhysics.Collisions.Geom geom =
				GeomFactory.Instance.CreateCircleGeom(body, radius, ParticleEdges);
			Chain result =
				new Chain(geom, radius);
			engine.Add(result);
			return result;
		}

		public static Rope CreateRopeParticle(
			Engine engine,
			Vector2 position,
			float radius) {
			Body body = BodyFactory.Instance.CreateCircleBody(
				radius,
				(float)(Density * Math.PI * radius * radius)
			);
			body.Position = position;
			FarseerGames.FarseerPhysics.Collisions.Geom geom =
				GeomFactory.Instance.CreateCircleGeom(body, radius, ParticleEdges);
			Rope result =
				new Rope(geom, radius);
			engine.Add(result);
			return result;
		}

		public static Balloon CreateBalloonParticle(
			Engine engine,
			Vector2 position,
			float radius,
			float buoyancy) {
			// For example, radius 9.6 with the default buoyancy 4 gives an area of about 289.5.
			// Mass is then about 0.2 × 289.5 ≈ 57.9, and the buoyancy passed to Balloon is about 4
			// × 289.5 ≈ 1158, twenty times the mass.
			Body body = BodyFactory.Instance.CreateCircleBody(
				radius,
				(float)(Density * Math.PI * radius * radius * BalloonDensityFactor)
			);
			body.Position = position;
			FarseerGames.FarseerPhysics.Collisions.Geom geom =
				GeomFactory.Instance.CreateCircleGeom(body, radius, ParticleEdges);
			Balloon result =
				new Balloon(geom, radius, (float)(buoyancy * Density * Math.PI * radius * radius));
			engine.Add(result);
			return result;
		}

		/// <summary>
		/// This overload uses BalloonBuoyancy as the buoyancy factor.
		/// </summary>
		public static Balloon CreateBalloonParticle(
			Engine engine,
			Vector2 position,
			float radius) {
			return
				CreateBalloonParticle(engine, position, radius, BalloonBuoyancy);
		}

		public static FixedHook CreateFixedHookParticle(
			Engine engine,
			Vector2 position,
			float radius) {
			Body body = BodyFactory.Instance.CreateCircleBody(
				radius,
				(float)(Density * Math.PI * radius * radius)
			);
			body.Position = position;
			FarseerGames.FarseerPhysics.Collisions.Geom geom =
				GeomFactory.Instance.CreateCircleGeom(body, radius, ParticleEdges);
			FixedHook result =
				new FixedHook(geom, radius);
			engine.Add(result);
			return result;
		}

		public static Particle CreateMotorParticle(
			Engine engine,
			Vector2 position,
			int connectorCount,
			int cornerCount) {
			return
				null;

		}

		/// <summary>
		/// The key is built like the other particles. Its Direction is left at the enum's default
		/// value, so the caller sets it afterwards.
		/// </summary>
		public static KeyedMotorKey CreateKeyedMotorKey(
			Engine engine,
			Vector2 position,
			float radius) {
			Body body = BodyFactory.Instance.CreateCircleBody(
				radius,
				(float)(Density * Math.PI * radius * radius)
			);
			body.Position = position;
			FarseerGames.FarseerPhysics.Collisions.Geom geom =
				GeomFactory.Instance.CreateCircleGeom(body, radius, ParticleEdges);
			KeyedMotorKey result =
				new KeyedMotorKey(geom, radius);
			engine.Add(result);
			return result;
		}
	}
}
