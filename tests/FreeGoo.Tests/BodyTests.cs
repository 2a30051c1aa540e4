/*
 * Checks single mechanisms in small scenes built straight from the factories on the EngineTestBase
 * engine. Each test runs that engine in sixtieth-second frames, then asserts on rotation, position
 * or whether a part is still in the engine's lists. Falling parts gain Y, as the floor tests show.
 */
using System;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Behaviors;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.GameEngine.Renderables.Particles.Keys;
using Xunit;

namespace FreeGoo.Tests {
	public class BodyTests : EngineTestBase {
		[Fact]
		public void MotorTurnsItsRimHooks() {
			Motor motor = MixedFactory.CreateMotor(Engine, new Vector2(640, 500), 40, 6);
			motor.TargetAngularVelocity = 3;
			Vector2 start = motor.BodyHooks[0].Position;

			// At 3 radians a second, half a second should turn the motor about 1.5 radians.
			Run(0.5f);

			Assert.Equal(6, motor.BodyHooks.Count);
			Assert.InRange(motor.Rotation, 1.4f, 1.6f);
			// A rim hook stays 40 from the fixed center; over 1.5 radians its chord is about 2 ×
			// 40 × sin 0.75 ≈ 54, well past the 20 asked next.
			Assert.Equal(40, Vector2.Distance(motor.BodyHooks[0].Position, new Vector2(640, 500)), 1);
			Assert.True(Vector2.Distance(motor.BodyHooks[0].Position, start) > 20);
			Assert.Equal(new Vector2(640, 500), motor.Position);
		}

		[Fact]
		public void KeyedMotorTurnsOnlyWhileAKeyIsInItsKeyholeAsTheKeySays() {
			KeyedMotor motor = MixedFactory.CreateKeyedMotor(Engine, new Vector2(640, 500), 40, 4);
			motor.Geom.CollisionEnabled = false;
			motor.WantedAngularVelocityWhenRunning = 3;
			KeyedMotorKey forward = ParticleFactory.CreateKeyedMotorKey(Engine, new Vector2(300, 500), 4);
			forward.Direction = KeyedMotor.Direction.Forward;
			Run(0.5f);
			Assert.Equal(0, motor.Rotation);

			// Dropped 20 above the center, the key must link to the keyhole; turning is measured
			// from after the drop, since the drag itself runs the engine.
			DragAndDrop(forward, new Vector2(640, 480));
			Assert.Same(motor.Keyhole, Assert.Single(forward.Links).Second);
			float turned = motor.Rotation;
			Run(0.5f);
			Assert.InRange(motor.Rotation - turned, 1.4f, 1.6f);

			Engine.UserInputController.MouseDown(forward.Position);
			Engine.UserInputController.MouseMove(new Vector2(300, 300));
			Run(0.5f);
			Engine.UserInputController.MouseUp();
			turned = motor.Rotation;
			Run(0.5f);
			// Once the key is pulled out and let go, the angle must hold to three decimals.
			Assert.Equal(turned, motor.Rotation, 3);

			KeyedMotorKey reverse = ParticleFactory.CreateKeyedMotorKey(Engine, new Vector2(900, 500), 4);
			reverse.Direction = KeyedMotor.Direction.Reverse;
			DragAndDrop(reverse, new Vector2(660, 500));
			turned = motor.Rotation;
			Run(0.5f);
			// A reverse key turns at the same rate backward, about -1.5 radians in half a second.
			Assert.InRange(motor.Rotation - turned, -1.6f, -1.4f);
		}

		[Fact]
		public void LinkedBalloonRisesAndFreeBalloonFalls() {
			Particle first = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(300, 500), 8);
			Particle second = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(350, 500), 8);
			first.CreateLinkTo(second);
			Balloon linked = ParticleFactory.CreateBalloonParticle(Engine, new Vector2(325, 450), 9.6f);
			linked.CreateLinkTo(first);
			Balloon free = ParticleFactory.CreateBalloonParticle(Engine, new Vector2(800, 450), 9.6f);

			Run(0.5f);

			// The balloon lifts the linked pair from 500, while the same balloon with nothing
			// linked sinks below its start at 450.
			Assert.True(linked.Position.Y < 400, linked.Position.ToString());
			Assert.True(first.Position.Y < 500, first.Position.ToString());
			Assert.True(free.Position.Y > 450, free.Position.ToString());
		}

		[Fact]
		public void BallTouchingADeadlyBodyIsDeleted() {
			BodyRenderable deadly = MixedFactory.CreateFixedRectangle(Engine, new Vector2(300, 700), new Vector2(200, 20), 0);
			deadly.IsDeadly = true;
			MixedFactory.CreateFixedRectangle(Engine, new Vector2(800, 700), new Vector2(200, 20), 0);
			Particle doomed = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(300, 600), 8);
			Particle safe = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(800, 600), 8);

			Run(1f);

			Assert.DoesNotContain(doomed, Engine.Particles);
			Assert.DoesNotContain(doomed, Engine.Renderables);
			Assert.Contains(safe, Engine.Particles);
			// The floor top is at 700 - 10 = 690, so a ball of radius 8 rests with its center near
			// 682.
			Assert.InRange(safe.Position.Y, 680, 690);
		}

		[Fact]
		public void RotatorTurnsItsRenderableAboutItsCenter() {
			BodyRenderable bar = MixedFactory.CreateFixedRectangle(Engine, new Vector2(700, 500), new Vector2(60, 10), 0);
			Rotator rotator = new Rotator(bar) { Center = new Vector2(600, 500), Speed = 1, RotationOffset = 0.5f };

			Run(1f);

			// The bar starts 100 right of the center, so one second at speed 1 gives an angle of
			// about 1; RotationOffset is part of the bar's rotation and is taken off here.
			float angle = bar.Rotation - rotator.RotationOffset;
			Assert.InRange(angle, 0.95f, 1.05f);
			Assert.Equal(600 + 100 * Math.Cos(angle), bar.Position.X, 1);
			Assert.Equal(500 + 100 * Math.Sin(angle), bar.Position.Y, 1);
		}

		[Fact]
		public void ResistsCollissionLetsTheListedBodyPassThrough() {
			BodyRenderable floor = MixedFactory.CreateFixedRectangle(Engine, new Vector2(640, 700), new Vector2(1000, 20), 0);
			Particle ghost = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(400, 600), 8);
			Particle solid = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(800, 600), 8);
			new ResistsCollission(ghost).Resists.Add(floor);

			Run(1f);

			// The ghost drops through the floor's top at 690 and past 750, while the other ball
			// rests near 682.
			Assert.True(ghost.Position.Y > 750, ghost.Position.ToString());
			Assert.InRange(solid.Position.Y, 680, 690);
		}
	}
}
