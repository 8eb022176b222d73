namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>The condition the profile editor is opened under.</summary>
    public interface IProfileOpeningCondition
    {
        OpeningCondition Condition { get; }
    }
}
