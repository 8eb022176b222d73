/*
 * Turns a position-changed response into a model that pairs a user id with a resolved cell
 * position. The builder checks the dto, then its target, then the target type, converts the type
 * string to an enum and asks the room model to map type and id to a cell. A missing piece or an
 * unmapped cell logs an error and yields the shared Empty instance, which callers detect through
 * IsEmpty.
 */
using XLog;
using SF.Common.Logging;
using BRITEVEX.SocialLift.Api.Dtos.Response;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Api.Models.Position
{
    public class SocialLiftUserMovingModelBuilder
    {
        /// <summary>
        /// This is a property, so the logger is fetched from LogManager on every access.
        /// </summary>
        private Logger Log => LogManager.Default.GetLogger(nameof(SocialLiftUserMovingModelBuilder));

        public SocialLiftUserPositionHasChangedModel Build(
            RoomModel roomModel, SocialLiftUserPositionHasChangedDto dto)
        {
            if (dto == null)
            {
                Log.Error("SocialLiftUserPositionHasChangedDto is null");
                return SocialLiftUserPositionHasChangedModel.Empty;
            }

            if (dto.target == null)
            {
                Log.Error("SocialLiftUserPositionHasChangedDto.target is null");
                return SocialLiftUserPositionHasChangedModel.Empty;
            }

            if (dto.target.type == null)
            {
                Log.Error("SocialLiftUserPositionHasChangedDto.target.type is null");
                return SocialLiftUserPositionHasChangedModel.Empty;
            }

            var type = CellPositionTypeConverter.ConvertToEnum(dto.target.type);
            var position = roomModel.ToCellPosition(type, dto.target.id);

            // ToCellPosition reports "no such cell" with CellPosition.Empty, so an unknown type or
            // id ends here.
            if (position == CellPosition.Empty)
            {
                Log.Error($"Don't found cell position for this content type " +
                          $"= {dto.target.type} and index {dto.target.id}.");
                return SocialLiftUserPositionHasChangedModel.Empty;
            }

            return new SocialLiftUserPositionHasChangedModel(dto.userId, position);
        }
    }

    public class SocialLiftUserPositionHasChangedModel
    {
        public readonly string UserId;
        public readonly CellPosition Position;

        public SocialLiftUserPositionHasChangedModel(string userId, CellPosition position)
        {
            UserId   = userId;
            Position = position;
        }

        /// <summary>
        /// The class does not overload ==, so this is a reference check: only the Empty instance
        /// itself counts, not a new model built from the same empty values.
        /// </summary>
        public bool IsEmpty => this == Empty;

        public static SocialLiftUserPositionHasChangedModel Empty =
            new SocialLiftUserPositionHasChangedModel(string.Empty, CellPosition.Empty);
    }
}
