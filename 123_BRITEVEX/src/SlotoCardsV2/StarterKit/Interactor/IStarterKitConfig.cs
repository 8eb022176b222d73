/*
 * Starter kit configuration: an assets tag, milestone and recompletion image names, a card name
 * prefix, a wild card name, and read-only lists of milestone and common image names.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    internal interface IStarterKitConfig
    {
        string StarterKitAssetsTag { get; }
        string MilestoneImageSmallAssetName { get; }
        string MilestoneImageBigAssetName { get; }
        string RecompletionFinalPrizeAssetIName { get; }
        
        string MilestonePrizePreviewCardsPrefix { get; }
        string WildCardName { get; }
        
        IReadOnlyList<string> MilestoneAssetImageNames { get; }
        IReadOnlyList<string> CommonAssetsImagesNames { get; }
    }
}
