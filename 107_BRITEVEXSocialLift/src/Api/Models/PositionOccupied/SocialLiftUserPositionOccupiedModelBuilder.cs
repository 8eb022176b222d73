/*
 * Converts a position-occupied response into a model holding the cell it names. After null checks
 * on the response, its position and the position type, the type string is mapped to a cell content
 * type. The room then resolves that type and the id to a cell position.
 */
using BRITEVEX.SocialLift.Api.Dtos.Response;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.Model;
using XLog;


namespace BRITEVEX.SocialLift.Api.Models.PositionOccupied
{
    public class SocialLiftUserPositionOccupiedModelBuilder : ISocialLiftUserPositionOccupiedModelBuilder
    {
        private Logger Log
        {
            get { return LogManager.Default.GetLogger("SocialLiftUserPositionOccupiedModelBuilder"); }
        }
        
        public SocialLiftUserPositionOccupiedModel Build(RoomModel roomModel, SocialLiftUserPositionOccupiedDto dto)
        {
            if (dto == null)
            {
                Log.Error("SocialLiftUserPositionOccupiedDto is null.");
                return SocialLiftUserPositionOccupiedModel.Empty; 
            }
            if(dto.position == null)
            {
                Log.Error("SocialLiftUserPositionOccupiedDto.position is null.");
                return SocialLiftUserPositionOccupiedModel.Empty;
            }
            // Only null is rejected here, so an empty type string still reaches the converter.
            if(dto.position.type == null)
            {
                Log.Error("SocialLiftUserPositionOccupiedDto.position.type is null.");
                return SocialLiftUserPositionOccupiedModel.Empty;
            }
            var cellContentType = CellPositionTypeConverter.ConvertToEnum(dto.position.type);

            // The converted type and the id go to the room unchecked. Whatever the room answers,
            // Empty included, is wrapped in a new model rather than replaced by the builder's
            // Empty.
            var cellPosition = roomModel.ToCellPosition(cellContentType, dto.position.id);
            return new SocialLiftUserPositionOccupiedModel(cellPosition);
        }
    }
}
