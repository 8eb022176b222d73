namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>An item's progress in a rule-engine message.</summary>
    public class HiddenObjectItemProgress
    {
        public string id;
        public bool collected;
    }
}
