/*
 * A sleeping particle stays selectable and now and then checks for nearby links, waking as soon as
 * any is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Links;

namespace FreeGoo.GameEngine.Renderables.Particles.States {
	public class Sleeping : ParticleState {
		private const int WakeupFrequency = 50;

		public Sleeping(Particle particle)
			:
			base(particle) {
			ParticleSelectableInState = true;
		}

		public override void PerformStatePhysicsAction() {
			// Next(50) returns 0 to 49, so the check runs on about one step in fifty. The search
			// radius lies between 2r and 4r, for example 16 to 32 for a particle of radius 8.
			if (Engine.Random.Next(WakeupFrequency) == 1) {
				float radius = (float)(Particle.Radius * 4f * (0.5 + Engine.Random.NextDouble() * 0.5));
				IList<Link> links =
					Engine.GetLinksNearPosition(Particle.Position, radius, true);
				if (links.Count() > 0) {
					Particle.IsSleeping = false;
				}
			}
		}
	}
}
