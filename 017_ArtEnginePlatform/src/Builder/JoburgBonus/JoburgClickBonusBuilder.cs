/*
 * Builds the view data for one click of the Joburg bonus. BuildClickDto parses "playBonusResponse"
 * and takes the previous view from "playViewDto" when the message has one, or from "startViewDto"
 * otherwise. It recomputes the multiplier slots, odds and totals through JoburgUtils. The new view
 * is saved under "playViewDto", the same key name it looks for on input, along with the finish and
 * walk-away flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Platform.Implementation;
using JsonParser.Implementation;

namespace ArtEngine.Platform.Builder.JoburgBonus
{
    public class JoburgClickBonusBuilder : ArtEngineBuilderBase
    {
        public JoburgClickBonusBuilder() : base("JoburgClickBonus")
        {
        }

        public override void Build(IDataBuilder builder, IDataMessage resp, IArtEngineMath math)
        {
            base.Build(builder, resp, math);
            BuildClickDto(builder, resp);
        }

        private void BuildClickDto(IDataBuilder builder, IDataMessage resp)
        {
            var response = JsonConvert.DeserializeObject<JoburgPlayDto>(resp.GetMessage<object>("playBonusResponse").ToString());

            var initViewDto = new JoburgViewDto();
            // The feature of the first selected item is the combination id that was hit; First
            // throws if SelectedItems is empty.
            var winCombinationId = response.SelectedItems.First().Info.Feature;
            var start = JsonConvert.DeserializeObject<JoburgViewDto>(resp.GetMessage<object>("startViewDto").ToString());
            object pView;
            var restore = resp.TryGetMessage("playViewDto", out pView);
            // WinItemId is the Id of the previous view's slot whose CombinationIdId matches that
            // combination, or -1 when none matches.
            var winMultiplier = restore ? JsonConvert.DeserializeObject<JoburgViewDto>(pView.ToString()).Multipliers.FirstOrDefault(m => m.CombinationIdId == winCombinationId) : start.Multipliers.FirstOrDefault(m => m.CombinationIdId == winCombinationId);
            initViewDto.WinItemId = winMultiplier?.Id ?? -1;
            initViewDto.Multipliers = JoburgUtils.GetMultipliersForRound(response.Combinations, response.Info, resp.GetMessage<int>("maxMultiplierByRound"));
            // NextProbability is treated as a percentage, so 75 gives a ChanceToFail of 25.
            initViewDto.ChanceToFail = 100 - response.Info.SimpleValues.NextProbability;
            initViewDto.TotalMultiplier = response.Info.SimpleValues.TotalMultiplier;
            initViewDto.AverageBet = start.AverageBet;
            var multiplier = restore ? JsonConvert.DeserializeObject<JoburgViewDto>(pView.ToString()).Multipliers.Where(m => m.Value >= 0).ToArray() : start.Multipliers.Where(m => m.Value >= 0).ToArray();
            // A random slot with a Value of 0 or more is offered as the walk-away win; empty slots
            // carry -1 and are skipped.
            initViewDto.PossibleWalkAwayWin = multiplier[new Random().Next(multiplier.Length)];
            initViewDto.IsEndPossible = response.Info.SimpleValues.NextCombinations.Contains(JoburgUtils.ClownId(response.Combinations));

            if (response.GameOver)
            {
                var tag = resp.GetMessage<string>("GameUid");

                // The payout is keyed by GameUid: a TotalMultiplier of 4 with an AverageBet of 2.5
                // saves 10. This key-to-double shape is what
                // ArtEngineBonusController.OnBonusReward looks up.
                var rd = new Dictionary<string, double>
                {
                    {tag, initViewDto.TotalMultiplier * initViewDto.AverageBet}
                };

                builder.Save("rewardData", JsonObject.FromObject(rd));
            }

            builder.Save("playViewDto", JsonObject.FromObject(initViewDto));
            builder.Save("isFinish", response.GameOver);
            builder.Save("walkAwayAvailable", response.Info.SimpleValues.NextCombinations.Contains(JoburgUtils.WalkAwayId(response.Combinations)));
        }
    }
}
