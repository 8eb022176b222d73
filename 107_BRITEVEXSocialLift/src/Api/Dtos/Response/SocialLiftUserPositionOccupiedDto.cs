/*
 * Carries only the occupied position; ISocialLiftUserPositionOccupiedModelBuilder turns it,
 * together with a RoomModel, into a model.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response
{
    public class SocialLiftUserPositionOccupiedDto
    {
        public SocialLiftUserPositionDto position;
    }
}
