// Stand-in for the framework's resource version lookup (BRITEVEX.RemoteResourcesExtensions.Assets.Logic.ResourceVersionProvider):
// whether a game's resources are in the V3 scene format. The scenes of this build are all V3 (the UI factory's
// format), so every game's are.
namespace BRITEVEX.RemoteResourcesExtensions.Assets.Logic
{
    public static class ResourceVersionProvider
    {
        public static bool IsV3(int gameId) => true;
    }
}
