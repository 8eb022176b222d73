// Stand-in for the Monosyne engine's file system of the platform (IPlatform.FileSystem): the app's bundled assets
// (on this host the "assets" folder beside the program).
namespace Monosyne.Storage
{
    public class FileSystem
    {
        public FileSystem(string assetsDirectory)
        {
            AssetStorage = new FileStorage(assetsDirectory);
        }

        public IFileStorage AssetStorage { get; }
    }
}
