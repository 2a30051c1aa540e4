using System.Collections.Generic;

namespace FreeGoo.GameEngine.Renderables.Particles {

	/// <summary>
	/// What a particle would link to if it were dropped.
	/// </summary>
	public class ParticleConnectionTestResult {
		/// <summary>
		/// Particle passes an empty list and null linkables for whatever the result type does not
		/// use.
		/// </summary>
		public ParticleConnectionTestResult(
			ParticleConnectionTestResultType resultType,
			IList<ILinkable> wouldConnectTo,
			ILinkable firstLinkable,
			ILinkable secondLinkable) {
			ResultType = resultType;
			WouldConnectTo = wouldConnectTo;
			FirstLinkable = firstLinkable;
			SecondLinkable = secondLinkable;
		}

		public ParticleConnectionTestResultType ResultType { get; private set; }

		/// <summary>
		/// Multiple: the linkables the particle would link to, nearest first.
		/// </summary>
		public IList<ILinkable> WouldConnectTo { get; private set; }

		/// <summary>
		/// Single: the particle would become the link between FirstLinkable and SecondLinkable.
		/// </summary>
		public ILinkable FirstLinkable { get; private set; }

		/// <summary>
		/// Single only. Null otherwise, like FirstLinkable.
		/// </summary>
		public ILinkable SecondLinkable { get; private set; }
	}
}
