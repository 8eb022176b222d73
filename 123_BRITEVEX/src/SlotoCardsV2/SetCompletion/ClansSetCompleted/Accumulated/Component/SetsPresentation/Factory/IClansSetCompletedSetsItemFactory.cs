/*
 * Contract for creating one multiple-items presentation item from a set's completion info, using
 * the given scene game for the nodes the item needs.
 */
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation.Factory
{
    internal interface IClansSetCompletedSetsItemFactory
    {
        //========================================

        IMultipleItemsPresentationItem CreateItem(SetCompletionInfo setInfo, Game sceneGame);
        //========================================
    }
}
