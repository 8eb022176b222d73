using DynamicConfig;
using SF.Common.Screen;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor
{
    /// <summary>
    /// The history popup's background on the collectibles images path, for the screen's shape (the file name is guessed:
    /// no file names it), with the collectibles cache id.
    /// </summary>
    internal class CardsHistoryUrlResolver : ImageUrlResolverBase, ICardsHistoryUrlResolver
    {
        private readonly string _imagesUrlBase;

        public CardsHistoryUrlResolver(ScreenSettings screenSettings, IDynamicConfig dynamicConfig)
            : base(screenSettings, dynamicConfig.Get<int>("other:collectibles_cache_id"))
        {
            _imagesUrlBase = dynamicConfig.Get<string>("stage_data:collectibles_image_path");
        }

        public string GetBacksroundUrl() =>
            UrlWithCache($"{_imagesUrlBase}/history/background{(IsRatio4x3 ? "_ipad.png" : "_mob.png")}");
    }
}
