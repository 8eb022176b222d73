/*
 * Turns the bonus server responses into the wheel's start and click models. For a preview, the
 * seed is read from the response's info JSON. Combination 0 supplies the average bet multiplier,
 * which is kept in a field, and every other combination becomes a sector priced from the seed.
 * Sectors are built as the loop reaches them, so a sector that comes before combination 0 uses
 * whatever multiplier the field already holds. For a play response, the first selected item's id
 * is matched to a sector of the start model.
 */
namespace BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Builders
{
    using System.Globalization;
    using System.Linq;
    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;
    using Monosyne.Actions.Interval;
    using Monosyne.Content.Asset;
    using Newtonsoft.Json;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories.LandscapeSwitcher;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;
    using BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Model;
    using BRITEVEX.TextValueFormatter.Implementation.Container;
    using XLog;

    public class SweetToothPrizeWheelBonusDataBuilder : IMinigameDataBuilder<BonusGameApiPreviewDto, BonusGameApiPlayDto, SweetToothPrizeWheelBonusStartModel, SweetToothPrizeWheelBonusClickModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SweetToothPrizeWheelBonusDataBuilder));

        /// <summary>
        /// Starts at 1 and keeps its value between calls. It is replaced only when a preview
        /// contains combination 0.
        /// </summary>
        private double _averageBetMultiplier = 1;

        public SweetToothPrizeWheelBonusStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            var sectors = new System.Collections.Generic.List<SweetToothPrizeWheelBonusSectorInfo>();

            // Only the seed field of the info object is read. It multiplies every sector amount.
            var jObj = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new { seed = 0.0 });
            Log.Info($"BuildStartDto jObj.seed = {jObj.seed}");

            foreach (var combination in response.combinations)
            {
                if (combination.combinationId == 0)
                {
                    var multipler = combination.rewards?.FirstOrDefault(r => r.type == "COINS_MULTIPLIER");
                    // A missing rewards list or a missing COINS_MULTIPLIER reward both leave the
                    // multiplier at 1.
                    _averageBetMultiplier = multipler?.value ?? 1;
                    Log.Info($"BuildStartDto _averageBetMultiplier = {_averageBetMultiplier}");
                }
                else
                {
                    sectors.Add(CreateSectorInfo(combination, jObj.seed));
                }
            }

            return new SweetToothPrizeWheelBonusStartModel(MiniGameStartState.Preview, sectors);
        }

        public SweetToothPrizeWheelBonusClickModel BuildClickDto(BonusGameApiPlayDto response, SweetToothPrizeWheelBonusStartModel startDto)
        {
            // First throws if the response has no selected items. If no sector has the item's id,
            // sectorInfo is null.
            var winSectorId = response.selectedItems.First().itemId;
            var sectorInfo = startDto.Sectors.FirstOrDefault(o => o.SectorId == winSectorId);

            return new SweetToothPrizeWheelBonusClickModel(MiniGameClickState.Choose, sectorInfo);
        }

        private SweetToothPrizeWheelBonusSectorInfo CreateSectorInfo(CombinationDto combination, double seedValue)
        {
            var isWinAll = false;

            var sectorId = combination.combinationId;
            // A combination without a COINS_MULTIPLIER reward counts as multiplier 1.
            var multiplier = combination.rewards.FirstOrDefault(item => item.type == "COINS_MULTIPLIER") ?? new RewardDto {value = 1};

            // For example, seed 2.5 with sector multiplier 4 gives 10, and an average multiplier
            // of 1.5 gives a grab amount of 3.75.
            var valueToDisplay = seedValue * multiplier.value;
            var grabToDisplay = seedValue * _averageBetMultiplier;

            Log.Info($"CreateSectorInfo sectorId = {sectorId}, multiplier = {multiplier}, seedValue = {seedValue}, valueToDisplay = {valueToDisplay}, grabToDisplay = {grabToDisplay}");

            if (sectorId == 8)
            {
                isWinAll = true;
            }

            // The sector amount is stored twice: as an invariant-culture string for the wheel
            // label and as the spin value.
            return new SweetToothPrizeWheelBonusSectorInfo(sectorId, valueToDisplay.ToString(CultureInfo.InvariantCulture), isWinAll, grabToDisplay, valueToDisplay);
        }
    }
}
