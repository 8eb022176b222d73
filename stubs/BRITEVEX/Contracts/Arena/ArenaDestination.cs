// Stand-in for the framework's arena destinations (BRITEVEX.Contracts.Arena.ArenaDestination): the lobby place or tab
// an "open arena" request goes to.
namespace BRITEVEX.Contracts.Arena
{
    public enum ArenaDestination
    {
        None,
        Arena,
        Lobby,
        Home,
        ArenaRoom,
        MachineHall,
        NextGame,
        AllWorlds,
        Competition,
        Albums,
        FreeSpins,
        BrandedSlot,
        SocialLift,
        MermaidsNight,
        StarterRoom,
        AdventureRoom,
        AdventuresMap,
        AdventuresFirstStep,
        AdventuresCompletedStep,
        TournamaniaRoom,
        RealityCheckAction
    }
}
