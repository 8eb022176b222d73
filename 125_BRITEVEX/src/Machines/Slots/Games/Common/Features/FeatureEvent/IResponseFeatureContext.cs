/*
 * Combines win-line, view-reel and trigger queries with the current and previous spin responses in
 * one context.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public interface IResponseFeatureContext : IWinLineData, IViewReelsData, IFeatureTriggerData
    {
        SpinResponseEx CurrentResponse { get; }
        SpinResponseEx PreviousResponse { get; }
    }
}
