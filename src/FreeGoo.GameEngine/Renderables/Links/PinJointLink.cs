/*
 * A link on a Farseer pin joint between both ends' bodies at their anchors; TargetDistance reads
 * and writes the joint's target distance.
 */
using FarseerGames.FarseerPhysics.Dynamics.Joints;

namespace FreeGoo.GameEngine.Renderables.Links {

	/// <summary>
	/// A link that keeps its ends at the target distance.
	/// </summary>
	public class PinJointLink : Link {
		private readonly PinJoint _pinJoint;

		public PinJointLink(ILinkable first, ILinkable second, ILinkable owningLinkable)
			:
			base(first, second, owningLinkable) {
			_pinJoint = new PinJoint(first.Body, first.LinkAnchor, second.Body, second.LinkAnchor);
			Joint = _pinJoint;
			// Starts the wanted distance at the joint's own, so no easing happens until someone
			// changes it.
			WantedTargetDistance = TargetDistance;
		}

		public override float TargetDistance {
			get { return _pinJoint.TargetDistance; }
			set { _pinJoint.TargetDistance = value; }
		}
	}
}
