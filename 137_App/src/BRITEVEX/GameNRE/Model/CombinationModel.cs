// Written from the program's callers: BRITEVEX.GameNRE.Model.CombinationModel, the winning combinations of a spin response
// (ICombinationModel): each combination the server's triggers carry (their values), with the response's icons at its positions;
// by the win type of the trigger that carries it, and the coins the triggers of combinations pay.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.GameNRE.Model
{
    public class CombinationModel : ICombinationModel
    {
        private readonly SpinResponseEx _response;

        public CombinationModel(SpinResponseEx response)
        {
            _response = response;
        }

        public bool HasCombination => GetAll().Any();

        public IEnumerable<CombinationInfo> GetAll() => CombinationsOf(Triggers);

        public IEnumerable<CombinationInfo> GetAllByWinTypes(FeaturesType winType) =>
            CombinationsOf(Triggers.Where(trigger => trigger.WinType == winType));

        /// <summary>The coins the triggers of the combinations with those ids pay.</summary>
        public double GetCoinsByCombinationIds(params int[] combinationIds) =>
            Triggers.Where(trigger => trigger.WinType == FeaturesType.Coins && combinationIds.Contains(trigger.TargetId))
                .SelectMany(trigger => trigger.Values ?? new object[0])
                .Sum(value => value is double coins ? coins : value is int whole ? whole : 0);

        private IEnumerable<NreFeaturesTrigger> Triggers => _response.FeaturesTrigger ?? Enumerable.Empty<NreFeaturesTrigger>();

        private IEnumerable<CombinationInfo> CombinationsOf(IEnumerable<NreFeaturesTrigger> triggers)
        {
            var icons = _response.Icons ?? new List<ReelLinePositionIconInfo>();
            foreach (var trigger in triggers)
            {
                foreach (var combination in (trigger.Values ?? new object[0]).OfType<NreCombinationInfo>())
                {
                    var positions = combination.positions ?? new int[0];
                    yield return new CombinationInfo(combination, icons.Where(icon => positions.Contains(icon.Position)).ToList());
                }
            }
        }
    }
}
