namespace FreeGoo.GameEngine.Renderables.Links {

	/// <summary>
	/// A link that is taut only when stretched past its target distance.
	/// </summary>
	public class StringLink : SliderJointLink {
		/// <summary>
		/// The zero passed to the base is all that sets this apart from a plain SliderJointLink.
		/// </summary>
		public StringLink(ILinkable first, ILinkable second, ILinkable owningLinkable)
			:
			base(first, second, owningLinkable, 0f) {
		}
	}
}
