using System;

namespace BRITEVEX.MinigameCore.Dto
{
    /// <summary>
    /// Flags, so Click and Finish can both be set at once, giving the value 3.
    /// </summary>
    [Flags]
    public enum MiniGameClickState
    {
        None = 0,
        Click = 1,
        Finish = 2,
        Exit = 4,
        // The names 125's bonus games give the same states: a click the game goes on after, and the last one.
        ClickThrough = Click,
        LoseAndContinue = Click,
        BonusGamePickEvent = Click,
        Last = Finish,
        GameOver = Finish,
        Win = Finish,
        BonusGameEnd = Finish,
        // The names the pick, wheel and popup bonus games give them (a lone popup's only click is its last).
        InProgress = Click,
        Continue = Click,
        Selected = Click,
        CLICK_ACCEPTED = Click,
        ProcessingGame = Click,
        GameInProgress = Click,
        FreeSpinState = Click,
        Start = Click,
        BonusGameOver = Finish,
        Complete = Finish,
        Completed = Finish,
        LAST_CLICK = Finish,
        MiniGameCompleted = Finish,
        FinishedGame = Finish,
        GameOverState = Finish,
        Done = Finish,
        BonusGameFinished = Finish,
        End = Finish,
        StartState = Finish,
        Restore = Finish,
        Response = Finish,
        Animation = Finish,
        // The names the sell-commission bonus gives them: a click with more to come, and the one with the prize.
        Selection = Click,
        SelectionPrize = Finish,
        // The names the match-three, royal flip, grizzly wheel, free-spins wheel and quiz bonus games give them.
        ReadyForNextClicking = Click,
        Clicked = Click,
        Normal = Click,
        Finished = Finish,
        EndOfClicking = Finish,
        StartEvent = Finish,
        Full = Finish,
        Loss = Finish,
        // The names the tile, dice and popup bonus games give them.
        OngoingGame = Click,
        InGame = Click,
        GameComplete = Finish,
        GameFinished = Finish,
        WIN = Finish,
        ResponseAnimation = Finish,
        Intro = Finish,
        Over = Finish,
        // The names the wheel and tower bonus games give a click with more to come and the last one.
        Pending = Click,
        Processing = Click,
        CanContinue = Click,
        EndConfirmedBySerwer = Finish,
        PlayEnd = Finish,
        // The names the free-spins mode choices give their one pick, the last.
        SecondTime = Finish,
        PlayAnimation = Finish,
        BonusWin = Finish,
        // The names the mission and prize wheels give their one spin (or grab), the last.
        WaitingClick = Finish,
        Choose = Finish,
        // The names the heads-or-tails bonus gives a round with more to come and the last one.
        MiddleMiniGame = Click,
        FinishMiniGame = Finish,
        // The one-click mini-games' names for their one click, which ends the game.
        UserAction = Finish,
        Pick = Finish,
        Answered = Finish,
        WaitAnimation = Finish,
        // The name the mole social bonus gives a finished game's step (no more clicks).
        Locked = Finish,
        // The names the boss social bonus gives a step and the one that ends the game.
        Progress = Click,
        Result = Finish,
        // The name 125/BoosterBonusEpisodes2 gives the click that ends the game.
        BonusOver = Finish,
    }
}
