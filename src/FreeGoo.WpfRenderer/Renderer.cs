namespace FreeGoo.WpfRenderer
{
	using FreeGoo.GameEngine.Interfaces;
	using FreeGoo.GameEngine.Renderables;

	/// <summary>
	/// Base class all classes that can do graphics input/output are expected to
	/// implement.
	/// </summary>
	public abstract class Renderer : IRenderer
	{
		/// <summary>
		/// The actual renderable.
		/// </summary>
		private Renderable _renderable;

		/// <summary>
		/// The factory used for creating objects with specific renderers.
		/// </summary>
		private RendererFactory _factory;

		/// <summary>
		/// Initializes a new instance of the <see cref="Renderer"/> class.
		/// </summary>
		/// <param name="factory">
		/// The factory used for creating objects with specific renderers.
		/// </param>
		/// <param name="renderable">
		/// Instance of renderable to be rendered.
		/// </param>
		public Renderer(RendererFactory factory, Renderable renderable)
		{
			// Neither argument is checked for null. Both are stored as given through the plain
			// property setters.
			this.Factory = factory;
			this.Renderable = renderable;
		}

		/// <summary>
		/// Gets or sets an instance of Renderable class.
		/// </summary>
		public Renderable Renderable
		{
			// This is a plain field accessor with no notification. Replacing the renderable does
			// not call StateChanged or Update by itself.
			get { return this._renderable; }
			set { this._renderable = value; }
		}

		/// <summary>
		/// Gets or sets the factory to create objects with specific renderers.
		/// </summary>
		public RendererFactory Factory
		{
			get { return this._factory; }
			set { this._factory = value; }
		}

		#region IRenderer Members

		/// <summary>
		/// Updates the renderer.
		/// </summary>
		public abstract void Update();

		/// <summary>
		/// Deletes the renderer.
		/// </summary>
		public abstract void Delete();

		/// <summary>
		/// Called when state of renderer changed.
		/// </summary>
		public abstract void StateChanged();

		#endregion
	}
}
