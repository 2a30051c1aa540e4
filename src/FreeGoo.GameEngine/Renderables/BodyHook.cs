/*
 * A link point fixed to a spot on another renderable's body. Its anchor is kept in body-local
 * coordinates, so Position and Rotation follow the body as it moves and turns. It never starts a
 * link but accepts links from any linkable unless a subclass narrows that, as Keyhole does. It
 * keeps the links joined to it and deletes them when it is deleted.
 */
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Links;

namespace FreeGoo.GameEngine.Renderables {

	/// <summary>
	/// A point on a body that particles can link to; it moves with the body.
	/// </summary>
	public class BodyHook : Renderable, ILinkable {
		#region Fields

		private readonly Vector2 _linkAnchor;
		private readonly List<Link> _links = new List<Link>();

		#endregion

		#region Constructors

		public BodyHook(BodyRenderable owningBodyRenderable, Vector2 worldPosition, float radius) {
			OwningBodyRenderable = owningBodyRenderable;
			Radius = radius;
			// Converted once, so the owning body must already stand at its world place when the
			// hook is made.
			_linkAnchor = owningBodyRenderable.Body.GetLocalPosition(worldPosition);
		}

		#endregion

		#region Properties

		public BodyRenderable OwningBodyRenderable { get; private set; }
		public float Radius { get; private set; }

		public Body Body {
			get { return OwningBodyRenderable.Body; }
		}

		public Vector2 LinkAnchor {
			get { return _linkAnchor; }
		}

		public IList<Link> Links {
			get { return _links; }
		}

		public override Vector2 Position {
			get { return Body.GetWorldPosition(_linkAnchor); }
		}

		public override float Rotation {
			get { return Body.Rotation; }
		}

		#endregion

		#region Methods

		public virtual bool AllowsLinkTo(ILinkable linkable) {
			return false;
		}

		public virtual bool AllowsLinkFrom(ILinkable linkable) {
			return true;
		}

		public void AddLink(Link link) {
			_links.Add(link);
		}

		public void RemoveLink(Link link) {
			_links.Remove(link);
		}

		public override void Delete() {
			base.Delete();
			// Walks a copy because each link's Delete calls RemoveLink on this hook, which changes
			// _links.
			foreach (Link link in _links.ToArray()) {
				link.Delete();
			}
		}

		#endregion
	}
}
