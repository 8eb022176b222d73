/*
 * Data contract giving the playing users as an array plus the current step data.
 */
using BRITEVEX.SocialBonus.Contracts;

namespace BRITEVEX.SocialBonus.Controller
{
    public interface ISocialBonusData
    {
        SocialLiftUserDto[] PlayingUsers
        {
            get;
        }

        SocialBonusStepData StepData
        {
            get;
        }
    }
}
