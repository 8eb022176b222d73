namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The rule engine's goal-progress message for hidden-object packages.</summary>
    public class HiddenObjectProgressMessage
    {
        public string packageId;
        public string ruleId;
        public HiddenObjectUserState userState;
    }
}
