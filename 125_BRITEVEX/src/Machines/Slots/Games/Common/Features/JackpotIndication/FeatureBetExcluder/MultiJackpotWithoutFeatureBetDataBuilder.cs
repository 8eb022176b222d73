/*
 * Multi-jackpot data builder that computes a jackpot win from its checkpoints and scales only the
 * bet-dependent Spins part by MaxLines / (MaxLines + feature-bet lines). OnInitialize computes
 * that factor from the FEATURE_BET config trigger, and GetWin applies it.
 */
using JsonParser.Extensions;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.MultiJackpot;
using System;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.FeatureBetExcluder
{
    public class MultiJackpotWithoutFeatureBetDataBuilder : MultiJackpotDataBuilder
    {
        private double _featureLinesMultiplier;

        public MultiJackpotWithoutFeatureBetDataBuilder(int[] jackpotIds) : base(jackpotIds)
        {
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);

            var betManager = featureInitializeContext.BetManager;
            // Takes the first Spins-type value of the FEATURE_BET config trigger as the line
            // count; when none exists it is 0 and the factor is 1.
            var featureLinesCount = featureInitializeContext.StartGameResponse.ConfigTriggers
                .ByTriggerType("FEATURE_BET")
                .GetValues<double>((FeaturesType)(int)CommonConstants.WinType.Spins)
                .FirstOrDefault();

            CalculateFeatureLinesMultiplier(betManager, featureLinesCount);
        }

        protected override double GetWin(NreFeaturesTrigger[] features, int jackpotId, int coordinate, double totalBet)
        {
            double winValues = 0;
            var winCheckpoints = GetWinCheckpoints(features, jackpotId, coordinate);

            // With no checkpoints the win is 0.
            if (winCheckpoints.Any())
            {
                foreach (var winCheckpoint in winCheckpoints)
                {
                    // Lines checkpoints add their first value as is, Spins checkpoints add
                    // totalBet × value × factor, and any other win type adds nothing; e.g.
                    // totalBet 10, value 3 and factor 0.8 add 24.
                    if (winCheckpoint.WinType == (FeaturesType)(int)CommonConstants.WinType.Lines)
                        winValues += Convert.ToDouble(((object[])winCheckpoint.Values).First());
                    else if (winCheckpoint.WinType == (FeaturesType)(int)CommonConstants.WinType.Spins)
                        winValues += totalBet * Convert.ToDouble(((object[])winCheckpoint.Values).First()) * _featureLinesMultiplier;
                }
            }

            return winValues;
        }

        private void CalculateFeatureLinesMultiplier(BetManager betManager, double featureLinesCount)
        {
            _featureLinesMultiplier = betManager.MaxLines / (betManager.MaxLines + featureLinesCount);
        }
    }
}
