/*
 * Looks up total-bet segmentation by feature name: one method gives how the current bet stands
 * against that feature's segment, and the other gives the segment as a double.
 */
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
    public interface ITotalBetSegmentation
    {
        SegmentationTotalBetChangedState GetSegmentStateByCurrentBet(string featureName);

        /// <summary>
        /// Unlike the state method, this returns a number rather than an enum value.
        /// </summary>
        double GetSegmentByFeatureName(string featureName);
    }

    /// <summary>
    /// Values are explicit from 0 to 17, so stored or sent numbers stay the same if members are
    /// reordered, and a new member needs its own unused number.
    /// </summary>
    public enum SegmentationTotalBetChangedState
    {
        None = 0,
        AboveSegment = 1,
        BelowSegment = 2,
        EqualSegment = 3,
        EmptySegment = 4,
        Arena = 5,
        BelowMinimalBetThreshold = 6,
        Error = 7,
        Guest = 8,
        High = 9,
        Locked = 10,
        Max = 11,
        MoveToSegment = 12,
        NotStarted = 13,
        Off = 14,
        On = 15,
        Segment1 = 16,
        Segment3 = 17
    }
}
