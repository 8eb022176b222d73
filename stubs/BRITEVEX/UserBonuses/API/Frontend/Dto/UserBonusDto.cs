// Stand-in for the bonus frontend's bonus (BRITEVEX.UserBonuses.API.Frontend.Dto.UserBonusDto): a bonus waiting for the
// player as the bonus frontend service sends it (the same shape as the user bonuses service's).
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.UserBonuses.API.Frontend.Dto
{
    public class UserBonusDto : UserBonus
    {
    }
}
