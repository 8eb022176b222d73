namespace BRITEVEX.PlayerProfile.Trophies.Services
{
    /// <summary>Whether a machine may be opened from the trophies page (known, unlocked, not an adventure or club room).</summary>
    public interface ITrophiesMachineFilter
    {
        bool IsAvailable(int machineId);
    }
}
