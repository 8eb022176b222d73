/*
 * Pairs a source key with its untyped data, so readers must cast data to the type they expect.
 */
namespace BRITEVEX.PlayerProfile.UiCommon.Model.Dto
{
    public class PlayerProfileDetailsDataSourceDto
    {
        public object data;
        public string source;

        public PlayerProfileDetailsDataSourceDto()
        {
            
        }
    }
}
