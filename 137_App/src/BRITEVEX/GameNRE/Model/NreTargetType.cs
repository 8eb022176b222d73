namespace BRITEVEX.GameNRE.Model
{
    /// <summary>Whom a feature trigger of a machine's response is meant for, by name (the user).</summary>
    public enum NreTargetType
    {
        USER
    }
}
