// The item a progress map chooses by itself when the popup ends without a choice: its group and type.
namespace BRITEVEX.ProgressMap.UI
{
    public class AutoSelectConfig
    {
        public AutoSelectConfig(int groupId, string type)
        {
            GroupId = groupId;
            Type = type;
        }

        public int GroupId { get; }

        public string Type { get; }
    }
}
