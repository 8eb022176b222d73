namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>An item of the machine's hidden-object collection as the server reports it.</summary>
    public class HiddenObjectMachineItemDto
    {
        public string id;
        public bool found;
        public bool collected;
    }
}
