/*
 * Immutable input for a set completion run. It holds the sets to complete, given as an
 * ISetCompletionParametersKeyInfo, and a RefreshBonuses flag, both fixed at construction.
 */
using JetBrains.Annotations;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context
{
    public class SetCompletionParameters
    {
        [PublicAPI]
        public SetCompletionParameters(
            ISetCompletionParametersKeyInfo completionKeyInfo,
            bool refreshBonuses)
        {
            CompletionKeyInfo = completionKeyInfo;

            RefreshBonuses = refreshBonuses;
        }

        [PublicAPI]
        public ISetCompletionParametersKeyInfo CompletionKeyInfo { get; }

        [PublicAPI]
        public bool RefreshBonuses { get; }
    }
}
