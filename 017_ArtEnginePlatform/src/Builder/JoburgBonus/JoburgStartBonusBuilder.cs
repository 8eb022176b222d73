/*
 * Builds the initial view of the Joburg bonus from "initBonusResponse" and saves it as
 * "startViewDto". It also saves isFinish as false and a walk-away flag taken from the combinations
 * allowed next. The classes below are the JSON shapes for the start and play responses and for the
 * view that both Joburg builders save. JoburgUtils fills the view's multiplier slots.
 */
using System;
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Platform.Implementation;
using JsonParser.Implementation;

namespace ArtEngine.Platform.Builder.JoburgBonus
{
    public class JoburgStartBonusBuilder : ArtEngineBuilderBase
    {
        public JoburgStartBonusBuilder() : base("JoburgStartBonus")
        {
        }

        public override void Build(IDataBuilder builder, IDataMessage resp, IArtEngineMath math)
        {
            base.Build(builder, resp, math);
            BuildStartDto(builder, resp);
        }

        private static void BuildStartDto(IDataBuilder builder, IDataMessage resp)
        {
            var response = JsonConvert.DeserializeObject<JoburgStartDto>(resp.GetMessage<object>("initBonusResponse").ToString());

            // A RoundId above 0 sets IsRestore; 0 or less leaves it false.
            var initViewDto = new JoburgViewDto {IsRestore = response.Info.RoundId > 0};
            initViewDto.Multipliers = JoburgUtils.GetMultipliersForRound(response.Combinations, response.Info, resp.GetMessage<int>("maxMultiplierByRound"));
            initViewDto.ChanceToFail = 100 - response.Info.SimpleValues.NextProbability;
            initViewDto.TotalMultiplier = response.Info.SimpleValues.TotalMultiplier;
            // AverageBet is taken from Info.Seed; the click builder copies it forward and
            // multiplies it by TotalMultiplier for the payout.
            initViewDto.AverageBet = response.Info.Seed;
            // IsEndPossible is true when the clown combination is among the combinations allowed
            // next.
            initViewDto.IsEndPossible = response.Info.SimpleValues.NextCombinations.Contains(JoburgUtils.ClownId(response.Combinations));

            builder.Save("startViewDto", JsonObject.FromObject(initViewDto));
            builder.Save("isFinish", false);
            builder.Save("walkAwayAvailable", response.Info.SimpleValues.NextCombinations.Contains(JoburgUtils.WalkAwayId(response.Combinations)));
        }
    }

    /// <summary>
    /// View model saved by both Joburg builders; the click builder reads it back from the message
    /// to find the previous multipliers.
    /// </summary>
    class JoburgViewDto
    {
        public bool IsRestore;
        public bool IsEndPossible;
        public Multiplier[] Multipliers;
        public int WinItemId;
        public double ChanceToFail;
        public double AverageBet;
        public double TotalMultiplier;
        public Multiplier PossibleWalkAwayWin;
    }

    /// <summary>
    /// One slot in the view, where a Value of -1 marks an empty slot that the click builder filters
    /// out. JoburgUtils always sets State and Value, so these defaults apply only to instances
    /// built elsewhere.
    /// </summary>
    class Multiplier
    {
        public int CombinationIdId;
        public int Id;
        public string State = "dimState";
        public double Value = -1;
    }

    class JoburgStartDto
    {
        public string GameId;
        public SelectItem[] Items;
        public JoburgCombination[] Combinations;
        public JoburgPrizes Info;
    }

    class JoburgPlayDto
    {
        public int RoundId;
        public bool GameOver;
        public SelectItem[] SelectedItems;
        public JoburgCombination[] Combinations;
        public JoburgPrizes Info;
    }

    class JoburgCombination
    {
        public int CombinationId;
        public Rewards[] Rewards;
    }

    class SelectItem
    {
        public int ItemId;
        public string ItemType;
        public SelectItemInfo Info;
    }

    class SelectItemInfo
    {
        public bool Active;
        public int Feature;
        public bool Selected;
        public int GroupId;
    }

    class Rewards
    {
        public string Type;
        public double Value;
    }

    /// <summary>
    /// NextCombinations lists the combination ids allowed next and drives the slot list, the end
    /// flag and the walk-away flag.
    /// </summary>
    class SimpleValues
    {
        public int[] NextCombinations;
        public double TotalMultiplier;
        public double NextProbability;
    }

    /// <summary>
    /// Seed becomes AverageBet in the start view, and RoundId decides IsRestore.
    /// </summary>
    class JoburgPrizes
    {
        public Rewards[] AccumulatedRewards;
        public SimpleValues SimpleValues;
        public double Seed;
        public int RoundId;
    }
}
