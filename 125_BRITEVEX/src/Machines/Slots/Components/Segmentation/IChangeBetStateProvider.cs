using Monosyne.Extensions;
using SF.Common.Model.Segmentation;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Components.ChangeBetOverlayComponent.Data;
using BRITEVEX.Machines.Slots.Components.ChangeBetOverlayComponent.States;
using BRITEVEX.Machines.Slots.Components.ChangeBetOverlayComponent.States.Properties;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Segmentations;
using BRITEVEX.Machines.Slots.Games.Common.Segmentation;
using BRITEVEX.Machines.UI.Panels;
using BRITEVEX.Segmentation.API.Contracts.Model;

namespace BRITEVEX.Machines.Slots.Components.Segmentation
{
    /// <summary>
    /// Compares the current bet with the segment of a feature.
    /// </summary>
    public interface ITotalBetSegmentation
    {
        SegmentationTotalBetChangedState GetSegmentStateByCurrentBet(string featureName);

        /// <summary>
        /// Returns the segment value of the given feature.
        /// </summary>
        double GetSegmentByFeatureName(string featureName);
    }

    /// <summary>
    /// None is 0; EmptySegment is the state for a feature that has no segment.
    /// </summary>
    public enum SegmentationTotalBetChangedState
    {
        None = 0,
        AboveSegment = 1,
        BelowSegment = 2,
        EqualSegment = 3,
        EmptySegment = 4
    }
}
