namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type
{
    /// <summary>
    /// Idle until the feature has run.
    /// </summary>
    public enum FeatureState
    {
        Idle,
        Ran,
        NotStarted = Idle,
        Completed = Ran,
        Run,
        Running,
        Started,
        Stopped,
        Off
    }
}
