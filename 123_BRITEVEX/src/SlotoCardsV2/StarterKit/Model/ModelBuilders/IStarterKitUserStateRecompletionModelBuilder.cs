/*
 * Builds a recompletion user state model from current points, max points and an asset id.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
    internal interface IStarterKitUserStateRecompletionModelBuilder
    {
        StarterKitUserStateModel Build(int currentPoints, int maxPoints, string assetId);
    }
}
