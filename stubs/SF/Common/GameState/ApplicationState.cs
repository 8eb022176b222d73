// Stand-in for the framework's application states (SF.Common.GameState.ApplicationState): where the app is (the lobby,
// a machine, ...), which the application state holder keeps.
namespace SF.Common.GameState
{
    public enum ApplicationState
    {
        Lobby,
        /// <summary>The view context is attached to a running game (a machine's screen).</summary>
        Attached,
        /// <summary>The view context's screen is loading.</summary>
        Loading,
        /// <summary>A machine's screen is ready to play.</summary>
        MachineReady,
        /// <summary>A machine's screen was closed.</summary>
        MachineClosed,
        EnteredBackground,
        Unknown,
        /// <summary>The app is in the foreground (125/CasinoGuard shows its popups then).</summary>
        Resume,
        /// <summary>A machine reached by scrolling the lobby (125/CasinoBonusBL waits for it to be left before a recovery).</summary>
        MachineByScroll,
        /// <summary>As Attached: a machine's screen is shown (125's level rush).</summary>
        Machine = Attached,
        /// <summary>As Attached: a slot machine's screen is shown (125's social bonus).</summary>
        Slot = Attached,
        ArenaLoaded = Lobby,
        /// <summary>As Attached: a game's screen is shown (123's clan cards received trigger).</summary>
        GameView = Attached,
        /// <summary>As Attached: the player is in a game's screen (042's tournament win popup waits for it to end).</summary>
        InGame = Attached,
        /// <summary>As Attached (064's slot root: the player is in a machine).</summary>
        InSlot = Attached,
        /// <summary>A machine's slot is up, as InSlot (125/CasinoGuard's running challenge starts its in-slot part when
        /// it finds the player there).</summary>
        FoundationCompleted = InSlot,
        /// <summary>The lobby, in front (125/Saga's actions answer the open-screen request there).</summary>
        Foreground = Lobby,
        /// <summary>As Attached: a machine is open (125/XHunt's rewards wait there until the slot is idle).</summary>
        Open = Attached,
        /// <summary>As Attached: the machine's screen where 125/XHunt builds its widgets-panel widget.</summary>
        Parallax = Attached,
        /// <summary>As EnteredBackground: the app is in the background (125/SicBo waits for it to come back before a recovery).</summary>
        Background = EnteredBackground
    }
}
