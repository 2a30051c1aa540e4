using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Links;

namespace FreeGoo.GameEngine.Renderables {

	/// <summary>
	/// Something links can join: a particle or a body hook.
	/// </summary>
	public interface ILinkable {
		/// <summary>
		/// The position in world coordinates.
		/// </summary>
		Vector2 Position { get; }

		/// <summary>
		/// The body a link's joint holds.
		/// </summary>
		Body Body { get; }

		/// <summary>
		/// Where on the body, in its local coordinates, a link's joint holds.
		/// </summary>
		Vector2 LinkAnchor { get; }

		IList<Link> Links { get; }

		bool AllowsLinkTo(ILinkable linkable);

		/// <summary>
		/// BodyHook answers false to AllowsLinkTo and true to AllowsLinkFrom: it can be linked to
		/// but does not start links.
		/// </summary>
		bool AllowsLinkFrom(ILinkable linkable);

		/// <summary>
		/// Link.AddToEngine calls this on both ends, and Link.Delete calls RemoveLink on both.
		/// </summary>
		void AddLink(Link link);

		void RemoveLink(Link link);
	}
}
