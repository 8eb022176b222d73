/*
 * Supplies trigger-specific texts for the received-cards popup. LoadAssets fetches the texts from
 * a dynamic asset whose id comes from configuration and caches the result. The getters then look
 * up ace or regular texts by trigger name. LoadAssets must have returned true before either getter
 * is used, because both read the cached DTO. A trigger with no entry falls back to a default text
 * type with no text value.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using DynamicConfig;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Service.Dto;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Service
{
    public class CardsReceivedTextsProvider: ICardsReceivedTextsProvider
    {
        /// <summary>
        /// The asset name is passed together with the configured asset id when fetching.
        /// </summary>
        public const string CardsReceivedTriggersAssetsName = "receivePopupTriggersAssets";
        private readonly string _triggersAssetId;
        private readonly IDynamicAssetsService _dynamicAssetsService;

        private CardsReceivedTextsDto _dto;

        public CardsReceivedTextsProvider(IDynamicConfig dynamicConfig, IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
            // The asset id is read once at construction, so later configuration changes are not
            // picked up.
            _triggersAssetId = dynamicConfig.Get<string>("collectibles:triggers_assets_id");
        }
        
        public async Task<bool> LoadAssets()
        {
            // Once a load succeeds, later calls return true without calling the asset service. A
            // null result is not cached, so the next call tries again.
            if (_dto == null)
            {
                var textsDto = 
                    await _dynamicAssetsService.GetObjectAssetWithCache<CardsReceivedTextsDto>(_triggersAssetId, CardsReceivedTriggersAssetsName);
                if (textsDto == null)
                {
                    Log.Error($"Assets service for SlotoCardsV2 Triggers Assets = {_triggersAssetId} returns null.");
                    return false;
                }

                _dto = textsDto;
            }

            // The DTO is always set by this point, so this returns true.
            return _dto != null;
        }

        public CardsReceivedTextsModel GetAceText(string trigger)
        {
            // The first entry whose trigger equals the name wins. The == comparison is ordinal and
            // case-sensitive.
            var textDto = _dto.aceTriggerTexts.FirstOrDefault(triggerDto => triggerDto.trigger == trigger);
            if (textDto != null)
            {
                return new CardsReceivedTextsModel()
                {
                    TextType = RibbonDefaultTexts.CustomReceivedText,
                    TextValue = textDto.text
                };
            }

            Log.Info($"Text for Ace popup = {trigger} not found. Returning default text");
            // TextValue is left unset, so only TextType tells the caller to use the default ace
            // text.
            return new CardsReceivedTextsModel()
            {
                TextType = RibbonDefaultTexts.AcePackReceivedText
            };
        }

        public CardsReceivedTextsModel GetRegularText(string trigger, int cardCount)
        {
            var textDto = _dto.regularTriggerTexts.FirstOrDefault(triggerDto => triggerDto.trigger == trigger);
            if (textDto != null)
            {
                // The singular or plural form is picked from cardCount, so one DTO entry covers
                // both cases.
                string textValue = StringUtils.HandlePluralAmount(cardCount, textDto.singularText, textDto.pluralText);
                return new CardsReceivedTextsModel()
                {
                    TextType = RibbonDefaultTexts.CustomReceivedText,
                    TextValue = textValue
                };
            }

            Log.Info($"Text for Regular popup = {trigger} not found. Returning default text");
            return new CardsReceivedTextsModel()
            {
                TextType = RibbonDefaultTexts.SlotoCardsReceivedText
            };
        }

        /// <summary>
        /// There is one shared logger for all instances, used for the load error and the fallback
        /// messages.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedTextsProvider));
    }
}
