namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig
{
    /// <summary>
    /// Stage at which rules run: init, on spin, or on response.
    /// </summary>
    public enum RulesModeType
    {
        Init,
        Spin,
        Response
    }
}
