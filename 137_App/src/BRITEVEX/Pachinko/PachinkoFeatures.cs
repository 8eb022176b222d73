using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Pachinko
{
    /// <summary>The features the pachinko starter runs for (written from its caller, PachinkoModuleStarter).</summary>
    public static class PachinkoFeatures
    {
        public const GameFeature Pachinko = GameFeature.Pachinko;
    }
}
