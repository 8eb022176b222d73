/*
 * Gives the missions scene asset tag and resource index.
 */
namespace BRITEVEX.StoriesMissions.SceneProvider
{
    public interface IStoriesMissionsSceneProvider
    {
        string Tag { get; }
        int ResourceIndex { get; }
    }
}
