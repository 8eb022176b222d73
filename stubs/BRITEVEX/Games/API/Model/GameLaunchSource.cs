// Stand-in for the framework's game launch sources (BRITEVEX.Games.API.Model.GameLaunchSource): where a game launch came from.
namespace BRITEVEX.Games.API.Model
{
    public enum GameLaunchSource
    {
        ElevatorMachineGame,
        TutorialOnboarding,
        /// <summary>A screen that has made sure the lobby is shown first (125's player profile).</summary>
        Safe,
        /// <summary>A game of a lobby machine playlist (125/MachinePlaylists).</summary>
        MachinePlaylist,
        /// <summary>The lobby arena (107's social room).</summary>
        Arena,
        FromWheelOfStars,
        MfeSlot,
        MfeSlotFromApiBonus,
        MfeSlotPush,
        Push,
        UnlockPopup,
        MapQuest,
        /// <summary>An island step of 125's saga (its launch request's MachineLaunchSource).</summary>
        MachinesSaga
    }
}
