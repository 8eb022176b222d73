/*
 * Builds a RoomModel from background and screen urls, slots teams, the map config, a progress type
 * and a loading image type; all but the map config are strings.
 */
using BRITEVEX.SocialLift.Room.Model.Dto;

namespace BRITEVEX.SocialLift.Room.Model.ModelBuilder
{
    public interface IRoomConfigModelBuilder
    {
        RoomModel Build(string backgroundUrl, string screenUrl, string slotsTeams, RoomMapConfigDto roomMapConfig, string progressType, string loadingImageType);
    }
}
