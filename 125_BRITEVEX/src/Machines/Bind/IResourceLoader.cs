/*
 * Contract for loading resources and later disposing of them.
 */
namespace BRITEVEX.Machines.Bind
{
    public interface IResourceLoader
    {
        void Load();

        void ResourcesDispose();
    }
}
