/*
 * Empty base type for profile detail DTOs, with an explicit public parameterless constructor.
 */
namespace BRITEVEX.PlayerProfile.UiCommon.Model.Dto
{
    public class PlayerProfileDetailsDataBaseDto
    {
        public PlayerProfileDetailsDataBaseDto() { }
    }
}
