namespace BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter
{
    /// <summary>
    /// Explicit values so stored or serialized statuses keep their meaning if members are
    /// reordered.
    /// </summary>
    public enum ProgressiveConfigStatus
    {
        Empty = 0,
        Existent = 1,
        Normal = Existent,
        Off = Empty,
        // The names the progressive bar's data builder gives them: a config with too few items is off.
        ProgressiveConfigError = Empty,
        ProgressiveConfigSuccessful = Existent,
        // Machine 444's data builder's name: a config with enough items is collecting.
        Collecting = Existent
    }
}
