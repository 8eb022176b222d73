namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>The condition the profile editor is opened with.</summary>
    public interface IProfileOpeningCondition
    {
        OpeningCondition Condition { get; }
    }
}
