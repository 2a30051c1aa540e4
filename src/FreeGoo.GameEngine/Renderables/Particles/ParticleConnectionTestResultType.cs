/*
 * Outcomes of a particle connection test; UserInputController acts on Single and Multiple.
 */
namespace FreeGoo.GameEngine.Renderables.Particles {
	public enum ParticleConnectionTestResultType {
		None,
		Single,
		Multiple
	}
}
