/*
 * A link on a Farseer slider joint whose maximum is the target distance and whose minimum is that
 * times a fixed factor. The link starts with the ends' current distance as its maximum.
 */
using FarseerGames.FarseerPhysics.Dynamics.Joints;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.GameEngine.Renderables.Links {

	/// <summary>
	/// A link whose ends may come closer than the target distance, down to a share of it, but not go further.
	/// </summary>
	public class SliderJointLink : Link {
		public const float DefaultMinimumDistanceFactor = 0.8f;

		private readonly SliderJoint _sliderJoint;
		private readonly float _minimumDistanceFactor;

		public SliderJointLink(ILinkable first, ILinkable second, ILinkable owningLinkable)
			:
			this(first, second, owningLinkable, DefaultMinimumDistanceFactor) {
		}

		protected SliderJointLink(ILinkable first, ILinkable second, ILinkable owningLinkable, float minimumDistanceFactor)
			:
			base(first, second, owningLinkable) {
			_minimumDistanceFactor = minimumDistanceFactor;
			// E.g. ends 100 apart with the default factor 0.8 give a minimum of 80 and a maximum
			// of 100; StringLink's factor 0 gives a minimum of 0.
			float distance = Vector2.Distance(first.Position, second.Position);
			_sliderJoint = new SliderJoint(
				first.Body, first.LinkAnchor, second.Body, second.LinkAnchor,
				distance * minimumDistanceFactor, distance);
			Joint = _sliderJoint;
			WantedTargetDistance = TargetDistance;
		}

		public override float TargetDistance {
			get { return _sliderJoint.Max; }
			// Both bounds move together and keep the ratio, e.g. 120 sets the maximum to 120 and
			// the minimum to 96.
			set {
				_sliderJoint.Max = value;
				_sliderJoint.Min = value * _minimumDistanceFactor;
			}
		}
	}
}
