// Run by Level3.xml (<Script FileName="DemoScript.cs" ExecuteMethod="DemoScript.Execute"/>)
// after the level's parts are loaded.
public class DemoScript
{
    /// <summary>
    /// The positions are in engine coordinates. 8f is the radius passed directly instead of a
    /// default radius constant.
    /// </summary>
    public static void Execute(FreeGoo.GameEngine.Engine engine)
    {
        // Two extra balls that drop to the ground.
        FreeGoo.GameEngine.Renderables.Particles.ParticleFactory.CreateSimpleParticle(
            engine, new FarseerGames.FarseerPhysics.Mathematics.Vector2(300f, 200f), 8f);
        // The second ball uses the same height and radius as the first and is 200 units further
        // along X.
        FreeGoo.GameEngine.Renderables.Particles.ParticleFactory.CreateSimpleParticle(
            engine, new FarseerGames.FarseerPhysics.Mathematics.Vector2(500f, 200f), 8f);
    }
}
