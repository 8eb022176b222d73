/*
 * Builds a SocialLiftUserPositionOccupiedModel from the occupied-position DTO, and needs the
 * RoomModel as well as the dto.
 */
using BRITEVEX.SocialLift.Api.Dtos.Response;
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Api.Models.PositionOccupied
{
    public interface ISocialLiftUserPositionOccupiedModelBuilder
    {
        SocialLiftUserPositionOccupiedModel Build(RoomModel roomModel, SocialLiftUserPositionOccupiedDto dto);
    }
}
