/*
 * Builds the coin-grab feature DTO for one spin response. It reads the won personal jackpots from
 * the response's feature triggers, keeps them sorted in _jackpotInfos, and copies them into four
 * per-type lists. It then prices each sticky icon either from a matching jackpot entry or from the
 * first win line that covers its position. Jackpot entries are removed from _jackpotInfos as they
 * are priced, so each won entry is paid once, and the order of calls inside
 * CustomCalculateModelDto decides which step gets it. OnInitialize must run first, because every
 * id match uses the prefix it loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.ReelNetAPI.Networking;
using SF.Common.Utils;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot;
using BRITEVEX.Machines.Games.Game520.Slot.Icons;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.Obsolete;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.PersonalJackpots.API;
using Newtonsoft.Json;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    /// <summary>
    ///     Строитель информации о свойствах фич с отложенным джекпотом.
    /// </summary>
    public class
        GrandSumoCoinsGrabFeatureDataBuilder : DelayPersonalJackpotsCoinsGrabDataBuilder
    {
        /// <summary>
        /// The same dictionary that is handed to the base class; it is kept here only to read the
        /// jackpot id prefix for GameId in OnInitialize.
        /// </summary>
        private readonly Dictionary<int, PersonalJackpotKeysDto> _config;
        private readonly
            ISlotComponents520Configuration
                _configuration;
        /// <summary>
        /// Reset to false at the start of every CustomCalculateModelDto call and set by
        /// GetJackpotIdAccordingPrizePool the first time the major jackpot id comes up during that
        /// call.
        /// </summary>
        private bool _wasMajorJackpotCollected;

        /// <summary>
        ///     Словарь джекпотов определенного типа
        /// </summary>
        private Dictionary<GrandSumoJackpotType
            , List<GrandSumoPersonalJackpotShowPopupEventInfo>> _jackpotsByType;
        /// <summary>
        /// список индексов джекпотов дедовского (grandsumo и slotoquest)
        /// </summary>
        private Dictionary<GrandSumoJackpotType, int> _jackpotsIndexDictionary;

        /// <summary>
        /// Инфо обо всех джекпотах
        /// </summary>
        private List<GrandSumoPersonalJackpotShowPopupEventInfo> _jackpotInfos;

        /// <summary>
        /// Префикс для id джекпота (grandnsumo)
        /// </summary>
        private string _jackpotIdPrefix;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="configuration">Конфиг</param>
        /// <param name="iconIndexesJackpots">Индексы иконок личных джекпотов.</param>
        /// <param name="config">Коллекция ключей личных джекпотов и их описывающих свойств по идентификаторам машин.</param>
        public
            GrandSumoCoinsGrabFeatureDataBuilder(
            ISlotComponents520Configuration configuration,
            Dictionary<int
                , int>
                iconIndexesJackpots, Dictionary<int, PersonalJackpotKeysDto> config) : base(iconIndexesJackpots, config)
        {
            _configuration = configuration;
            _config = config;
          
        }

        /// <summary>
        ///     Рассчитать DTO фичи.
        /// </summary>
        /// <returns> DTO фичи. </returns>
        public override IFeatureModelDto CustomCalculateModelDto(
            IResponseFeatureContext featureContext)
        {
            // All per-response state is rebuilt here, so nothing from the previous response
            // carries over.
            _wasMajorJackpotCollected = false;
            // OrderBy is a stable sort, so entries that share an id keep their trigger order, and
            // CalculateJackpotPrize takes them in that order.
            _jackpotInfos =
                 GetPersonalJackpotWonValueById(
                    featureContext.CurrentResponse.FeaturesTrigger, GameId)
                    .OrderBy(jp => jp.PersonalJackpotId)
                    .ToList();

            // Each GetJackpotsByType call builds a new list with ToList, so later removals from
            // _jackpotInfos do not shrink these lists; each one still holds every won entry of its
            // type.
            List<GrandSumoPersonalJackpotShowPopupEventInfo> jackpots0 = GetJackpotsByType(
                GrandSumoJackpotType.GrandSumo0, _jackpotInfos);
            List<GrandSumoPersonalJackpotShowPopupEventInfo> jackpots1 = GetJackpotsByType(
              GrandSumoJackpotType.GrandSumo1, _jackpotInfos);
            List<GrandSumoPersonalJackpotShowPopupEventInfo> jackpots2 = GetJackpotsByType(
              GrandSumoJackpotType.GrandSumo2, _jackpotInfos);
            List<GrandSumoPersonalJackpotShowPopupEventInfo> jackpots3 = GetJackpotsByType(
                GrandSumoJackpotType.GrandSumo3, _jackpotInfos);

            _jackpotsByType = new Dictionary<GrandSumoJackpotType, List<GrandSumoPersonalJackpotShowPopupEventInfo>> {
                {GrandSumoJackpotType.GrandSumo0, jackpots0},
                {GrandSumoJackpotType.GrandSumo1, jackpots1},
                {GrandSumoJackpotType.GrandSumo2, jackpots2},
                {GrandSumoJackpotType.GrandSumo3, jackpots3},
            };

            _jackpotsIndexDictionary = new Dictionary<GrandSumoJackpotType, int>();
            _jackpotsIndexDictionary.Add(GrandSumoJackpotType.GrandSumo0, 0);
            _jackpotsIndexDictionary.Add(GrandSumoJackpotType.GrandSumo1, 0);
            _jackpotsIndexDictionary.Add(GrandSumoJackpotType.GrandSumo2, 0);
            
           
            // The base result is cast to DelayPersonalJackpotsCoinsGrabFeatureDto, and only its
            // PersonalJackpotInfos is reused in the returned DTO; if the base returns another
            // type, the cast throws InvalidCastException.
            DelayPersonalJackpotsCoinsGrabFeatureDto dtoOld = (DelayPersonalJackpotsCoinsGrabFeatureDto)base.CustomCalculateModelDto(featureContext);



            IReadOnlyList<ReelLinePositionIconInfo> stickyInfos = GetStickyInfos(featureContext.CurrentResponse.StickyIcons.StickyIcons);

            // GetPositionWins runs before the grand check below and removes the entries it prices
            // for jackpot icons, so a grand entry already paid to an icon is no longer found by
            // IsProgressiveJustFinished.
            IReadOnlyDictionary<int, ScatterBucksWinInfos> positions = GetPositionWins(stickyInfos, featureContext.CurrentResponse);
            double grandJackpotWinAmount = 0.0;
            // When an entry with the prefix plus GrandJackpotId is still present,
            // CalculateJackpotPrize removes it and returns its won value; otherwise the grand
            // amount stays 0.
            if (IsProgressiveJustFinished(featureContext.CurrentResponse, _configuration.GrandJackpotId))
            {
                grandJackpotWinAmount = CalculateJackpotPrize(_configuration.GrandJackpotId);
            }
            double winAmount = featureContext.CurrentResponse.WinAmount;
            // A non-null jackpot token id marks the spin as cash link.
            bool isCashLink = featureContext.CurrentResponse.Features.Jackpot.TokenId != null;

             double delayedJackpotWinAmount = CalculateJackpotPrize(featureContext.CurrentResponse, new[] { 2, 1, 0 });


            // The independent reels mode id is reduced by one, so mode id 3 gives 2 unlocked
            // gamefields. The as cast yields null when the selector is of another type, and this
            // line then throws NullReferenceException.
            int unlockedGamefields = (_configuration.ReelsModeIdSelector as GrandSumoModeIdSelector).GetRealIndependentReelsModeId(featureContext.CurrentResponse) - 1;

            // A respin id above 40 sets the super multi flag: 41 gives true and 40 gives false.
            bool superMultiCoingrab = (_configuration.ReelsModeIdSelector as GrandSumoModeIdSelector).GetRespinId(featureContext.CurrentResponse) > 40;

            return new

                GrandSumoCoinsGrabFeatureDto
                (
                winAmount,
                stickyInfos,
                positions,
                grandJackpotWinAmount,
                featureContext.CurrentResponse.Respin.IsRespinFinished,
                isCashLink,
                delayedJackpotWinAmount,
                dtoOld.PersonalJackpotInfos,
                unlockedGamefields,
                _jackpotsByType,
                superMultiCoingrab

                );
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            // This must run before CustomCalculateModelDto. The indexer throws
            // KeyNotFoundException when the config has no entry for GameId.
            _jackpotIdPrefix = _config[GameId].JackpotIdPrefix;
        }

        /// <summary>
        ///     Получить список выигрышей за позиции.
        /// </summary>
        /// <param name="stickyIconInfos"> Информация о залипших иконках. </param>
        /// <param name="response"> Ответ сервера. </param>
        /// <returns> Список выигрышей за позиции. </returns>
        protected override IReadOnlyDictionary<int, ScatterBucksWinInfos>
            GetPositionWins(
            IReadOnlyList<ReelLinePositionIconInfo> stickyIconInfos,
            SpinResponseEx response)
        {
            // Results are keyed by position; if two sticky infos share a position, the later one
            // overwrites the earlier one.
            var result =
                new Dictionary<int, ScatterBucksWinInfos>();

            foreach (var info in stickyIconInfos)
            {
                var isJackpot = false;
                var jackpotIndex = -1;
                // These defaults mean no win: a non-jackpot icon that lies on no win line keeps
                // value -1, the jackpot flag false and jackpot index -1.
                var value = -1d;

                if (IconIndexesJackpots.ContainsKey(
                        info.IconId))
                {
                    // The icon id maps to a jackpot id, which CalculateJackpotPrize prices by
                    // removing the matched entry. A second icon for the same jackpot therefore
                    // gets the next entry with that id, or 0 if none is left.
                    var userSelectJackpotId =
                        IconIndexesJackpots[info.IconId];

                    value = CalculateJackpotPrize(GetJackpotIdAccordingPrizePool(userSelectJackpotId));
                    isJackpot = true;
                    jackpotIndex = userSelectJackpotId;
                }
                else
                {
                    // Only the first win line that contains the position counts: a position on
                    // lines paying 5 and then 10 gets 5.
                    var lines = response.WinLines
                        .Where(line => line.IconsIndexes.Contains(info.Position))
                        .Select(l => l)
                        .ToArray();

                    if (lines.Any())
                    {
                        value = lines.First().WinAmount;
                    }
                }

                result[info.Position] =
                    CreateScatterBucksWinInfos(
                        value,
                        isJackpot,
                        jackpotIndex,
                        info);
            }

            return
                result;
        }

        /// <summary>
        ///     Проверить, что закончился накопительный джекпот.
        /// </summary>
        /// <param name="response"> Результат от сервера.</param>
        /// <param name="jackpotId"> Id джекпота. </param>
        /// <returns> Истина, если накопительный джекпот закончился. </returns>
        protected override bool IsProgressiveJustFinished(
            ISpinResponse response,
            int jackpotId)
        {

            // The result is true only while _jackpotInfos still holds an entry whose id equals the
            // prefix followed by the configured GrandJackpotId; with prefix P and id 4 the id
            // looked for is "P4".
            return _jackpotInfos.Any(j => j.PersonalJackpotId.Equals(_jackpotIdPrefix + _configuration.GrandJackpotId));
        }

        private List<GrandSumoPersonalJackpotShowPopupEventInfo> GetJackpotsByType(GrandSumoJackpotType grandSumoJackpotType, List<GrandSumoPersonalJackpotShowPopupEventInfo> personalJackpotInfos)
        {
            // Keeps the entries whose whole id equals the key, ignoring case.
            string jackpotKey = GetJackpotKey(grandSumoJackpotType);
            return personalJackpotInfos
                .Where(p => p.PersonalJackpotId.EqualIgnoringCase(jackpotKey))
                .ToList();
        }

        private string GetJackpotKey(GrandSumoJackpotType grandSumoJackpotType)
        {
            const string grandSumo = "grandSumo";

            // Game 520 uses the plain key and any other game id inserts SlotoQuest: GrandSumo2
            // gives "grandSumo2" for 520 and "grandSumoSlotoQuest2" otherwise. Any other enum
            // value throws ArgumentOutOfRangeException.
            switch (grandSumoJackpotType)
            {
                case GrandSumoJackpotType.GrandSumo0:
                    return GameId != 520 ? grandSumo + "SlotoQuest0" : grandSumo + "0";
                case GrandSumoJackpotType.GrandSumo1:
                    return GameId != 520 ? grandSumo + "SlotoQuest1" : grandSumo + "1";
                case GrandSumoJackpotType.GrandSumo2:
                    return GameId != 520 ? grandSumo + "SlotoQuest2" : grandSumo + "2";
                case GrandSumoJackpotType.GrandSumo3:
                    return GameId != 520 ? grandSumo + "SlotoQuest3" : grandSumo + "3";
                default: throw new ArgumentOutOfRangeException(nameof(grandSumoJackpotType), grandSumoJackpotType, "Grand Sumo Jackpot Type Not Supported");
            }
        }

        /// <summary>
        /// Вычислить призовой фонд джекпота
        /// </summary>
        /// <param name="jackpotId">id джекпота</param>
        protected override double CalculateJackpotPrize(int jackpotId)
        {
            // A null or empty list gives 0. Otherwise the first entry whose id equals the prefix
            // plus jackpotId is removed and its won value returned, so each entry is paid once;
            // when nothing matches, the result is also 0.
            if (!_jackpotInfos.IsNullOrEmpty())
            {
                var userSelectJackpot = _jackpotInfos.
                   FirstOrDefault(j => j.PersonalJackpotId.Equals(_jackpotIdPrefix + jackpotId));
                if (userSelectJackpot != null)
                {
                    _jackpotInfos.Remove(userSelectJackpot);
                    return userSelectJackpot.WonValue.Value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Получить личный джекпот по идентификатору.
        /// </summary>
        /// <param name="featuresTriggers">Массив событий.</param>
        /// <param name="gameId">id игры <see cref="GameIds"/></param>
        /// <returns>Данные о работе личных джекпотов</returns>
        private static List<GrandSumoPersonalJackpotShowPopupEventInfo> GetPersonalJackpotWonValueById(BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] featuresTriggers, int gameId)
        {
            var shows = new List<GrandSumoPersonalJackpotShowPopupEventInfo>();
            
            foreach (var item in featuresTriggers)
            {
                // Only triggers that the helper reports as won jackpots are read. Each one's first
                // value is cast to NrePersonalJackpotWon, and the prize comes from the first goods
                // item with skuId 0; First throws InvalidOperationException if there is no such
                // item.
                if (PersonalJackpotsHelper.FeatureTriggersContainsWonJackpot(item))
                {
                    var wonJackpotData = (BRITEVEX.GameNRE.Model.NrePersonalJackpotWon)item.Values[0];
                    var value = GetPrizeValue(wonJackpotData.goods.First(it => it.skuId == 0).skuData);
                    shows.Add(new GrandSumoPersonalJackpotShowPopupEventInfo(wonJackpotData.jackpotType, new PersonalJackpotsType(value.Value), value, gameId));
                }
            }

            return shows;
        }

        private static GrandSumoPersonalJackpotType GetPrizeValue(object data)
        {
            // The amount is read only when the sku data is a string-to-JToken dictionary that
            // holds "amount"; any other shape gives a prize of 0.
            var jsonDictionary = data as IDictionary<string, JToken>;
            return jsonDictionary != null && jsonDictionary.ContainsKey("amount") ? new GrandSumoPersonalJackpotType((double)jsonDictionary["amount"]) : new GrandSumoPersonalJackpotType(0);
        }

        private int GetJackpotIdAccordingPrizePool(int jackpotId)
        {
            // The id comes back unchanged on every path; the only effect is that the first major
            // jackpot id seen in a call sets _wasMajorJackpotCollected.
            if (jackpotId == _configuration.MajorJackpotId)
            {
                if (!_wasMajorJackpotCollected)
                {
                    _wasMajorJackpotCollected = true;
                    return jackpotId;
                }
            }

            return jackpotId;
        }
    }
}
