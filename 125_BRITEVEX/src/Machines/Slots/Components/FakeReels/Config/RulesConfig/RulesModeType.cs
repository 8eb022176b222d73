namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig
{
    /// <summary>
    /// Stage at which rules run: init, on spin, or on response.
    /// </summary>
    public enum RulesModeType
    {
        Init,
        Spin,
        Response,
        Application,
        Base,
        Classic,
        FreeGame,
        FreeSpin,
        FreeSpinReelBased,
        FreeSpinsModeOnly,
        MainGame,
        NeverLose,
        NotForFreeSpinOnly,
        Original,
        Random,
        ReelBased,
        Regular,
        Special,
        SpinningStartAndFinishReSpin,
        SuperFreeSpinsModeOnly,
        Wheel,
        /// <summary>Added (125's fake-reels icon enumerator): the response's rules of a machine whose fake reels change
        /// on each response.</summary>
        ResponseChangeFakeReelsOnResponse
    }
}
