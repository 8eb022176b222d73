/*
 * Exposes the stored video URL and reports whether one is present. It reads the shared video
 * storage on each call rather than caching.
 */
using Linq.Extras;
using BRITEVEX.FeatureInfo.Common.Storage;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor
{
    public class FeatureInfoVideoContentInteractor: IFeatureInfoVideoContentInteractor
    {
        private readonly IVideoContentStorage _videoContentStorage;

        public string VideoUrl => _videoContentStorage.VideoUrl;

        public FeatureInfoVideoContentInteractor(IVideoContentStorage videoContentStorage)
        {
            _videoContentStorage = videoContentStorage;
        }
        
        /// <summary>
        /// False for both a null and an empty URL.
        /// </summary>
        public bool CheckVideoAvailability()
        {
            return !_videoContentStorage.VideoUrl.IsNullOrEmpty();
        }
    }
}
