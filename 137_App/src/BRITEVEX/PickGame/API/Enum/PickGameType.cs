namespace BRITEVEX.PickGame.API.Enum
{
    /// <summary>
    /// The kinds of pick game the server runs, as its "gameType" strings name them: NORMAL boards (the blast game,
    /// its final reward on the board info itself) and MILESTONES boards (the doors game, a reward on each milestone
    /// board). Unknown is a type the server named that is none of these.
    /// </summary>
    public enum PickGameType
    {
        Unknown,
        NORMAL,
        MILESTONES,
        // The names the blast game (NORMAL) and the doors game (MILESTONES) read their types by.
        Blast = NORMAL,
        BlastGame = NORMAL,
        New = NORMAL,
        Doors = MILESTONES,
        DoorsGame = MILESTONES,
        DOORS_GAME = MILESTONES,
        Milestones = MILESTONES
    }
}
