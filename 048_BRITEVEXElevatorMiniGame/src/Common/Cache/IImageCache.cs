using System.Threading.Tasks;
using Monosyne.Sprite;

namespace BRITEVEX.ElevatorMiniGame.Common.Cache
{
    /// <summary>
    /// Image Cache interface
    /// </summary>
    public interface IImageCache
    {
        /// <summary>
        /// Gets images that are currently saved in the cache.
        /// </summary>
        /// <param name="url">Image Url</param>
        /// <returns>Null if not loaded, otherwise the frame sheet of the image.</returns>
        SpriteFrameSheet GetImageFromCache(string url);

        /// <summary>
        /// Loads the image using provided URL.
        /// </summary>
        /// <param name="url">Image Url</param> 
        /// <param name="saveToCache">If true then the image will be saved to the specified URL. If image for such URL already exists in cache, the exception will be thrown</param>
        /// <returns>Frame sheet of the loaded image.</returns>
        Task<SpriteFrameSheet> LoadImage(string url, bool saveToCache = true);

        /// <summary>
        /// Remove image from the cache
        /// </summary>
        /// <param name="url">Url</param>
        void RemoveImageFromCache(string url);

        /// <summary>
        /// Clears the cache
        /// </summary>
        void ClearCache();
    }    
}
