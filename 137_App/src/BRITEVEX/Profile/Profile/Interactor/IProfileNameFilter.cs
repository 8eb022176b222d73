namespace BRITEVEX.Profile.Profile.Interactor
{
    /// <summary>The rules of a profile name: its length and allowed characters.</summary>
    public interface IProfileNameFilter
    {
        bool Validate(string name);

        string Filter(string name);

        int CalculateAvailableNameLength(string name);
    }
}
