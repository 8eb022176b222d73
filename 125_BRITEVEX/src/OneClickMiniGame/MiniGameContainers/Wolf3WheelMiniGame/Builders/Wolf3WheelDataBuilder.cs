/*
 * Converts service responses into wheel start and click models. BuildStartDto reads each wedge's
 * first multiplier string and stores the initial win in a field. BuildClickDto compares the
 * reward's skuValue against that stored value, so the start model must be built first on the same
 * instance; otherwise the comparison uses 0.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using OneClickMiniGame.MiniGameContainers.Wolf3WheelMiniGame.Models;
using BRITEVEX.MiniGameService.API.Model.Dto;

namespace OneClickMiniGame.MiniGameContainers.Wolf3WheelMiniGame.Builders
{
    public class Wolf3WheelDataBuilder : IMinigameDataBuilder<MiniGameServiceApiPreviewDto,
        MiniGameServiceApiPlayDto, Wolf3WheelStartModel, Wolf3WheelClickModel>
    {
        private double _initialWinValue;

        public Wolf3WheelClickModel BuildClickDto(MiniGameServiceApiPlayDto response,
            Wolf3WheelStartModel startDto)
        {
            var rewardData = new {skuValue = 0.0};
            var winData = JsonConvert.DeserializeAnonymousType(response.rewards[0].info.ToString(), rewardData);

            // The fourth argument is true for any positive skuValue. The fifth is true when
            // skuValue differs from the initial win by more than 0.00001: for example, 150 against
            // 100 gives true, and 100 against 100 gives false.
            return new Wolf3WheelClickModel(response.wedgeId, winData.skuValue, _initialWinValue, winData.skuValue > 0,
                Math.Abs(winData.skuValue - _initialWinValue) > 0.00001f, MiniGameClickState.Completed);
        }

        public Wolf3WheelStartModel BuildStartDto(MiniGameServiceApiPreviewDto response)
        {
            var wheelSectors = response.wedges.Select(gWedge =>
            {
                var infoBody = new {clientInfo = new {multiplier = new string[0]}};
                var infoDto = JsonConvert.DeserializeAnonymousType(gWedge.info.ToString(), infoBody);
                // A wedge without clientInfo gets an empty value, which the action builder leaves
                // unlabelled. First throws InvalidOperationException on an empty multiplier array.
                var multiplier = infoDto.clientInfo != null ? infoDto.clientInfo.multiplier.First() : string.Empty;

                return new Wolf3WheelSectorInfo(multiplier, gWedge.wedgeId);
            }).ToList();

            _initialWinValue = response.info.initialWin;

            return new Wolf3WheelStartModel(wheelSectors, _initialWinValue, response.info.targetType,
                MiniGameStartState.Success);
        }
    }
}
