// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the body factory.
using FarseerGames.FarseerPhysics.Dynamics;

namespace FarseerGames.FarseerPhysics.Factories {
	public class BodyFactory {
		private static readonly BodyFactory _instance = new BodyFactory();

		private BodyFactory() {
		}

		public static BodyFactory Instance {
			get { return _instance; }
		}

		/// <summary>A solid disc: MomentOfInertia = mass * radius^2 / 2.</summary>
		public Body CreateCircleBody(float radius, float mass) {
			Body body = new Body();
			body.Mass = mass;
			body.MomentOfInertia = mass * radius * radius / 2;
			return body;
		}

		/// <summary>A solid rectangle: MomentOfInertia = mass * (width^2 + height^2) / 12.</summary>
		public Body CreateRectangleBody(float width, float height, float mass) {
			Body body = new Body();
			body.Mass = mass;
			body.MomentOfInertia = mass * (width * width + height * height) / 12;
			return body;
		}
	}
}
