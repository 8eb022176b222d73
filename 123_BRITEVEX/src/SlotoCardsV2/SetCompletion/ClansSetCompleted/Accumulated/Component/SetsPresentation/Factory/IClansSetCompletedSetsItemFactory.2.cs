using Monosyne;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation.Factory
{
    /// <summary>
    /// Builds one presentation item for a completed set in the scene.
    /// </summary>
    internal interface IClansSetCompletedSetsItemFactory
    {
        IMultipleItemsPresentationItem CreateItem(SetCompletionInfo setInfo, Game sceneGame);
    }
}
