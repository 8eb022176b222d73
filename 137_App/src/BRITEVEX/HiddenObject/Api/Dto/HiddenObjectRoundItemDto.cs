namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>An item of a round.</summary>
    public class HiddenObjectRoundItemDto
    {
        public string id;
        public bool newBadge;
        public bool found;
    }
}
