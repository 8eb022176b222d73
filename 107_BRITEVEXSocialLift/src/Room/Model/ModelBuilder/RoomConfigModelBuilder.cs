/*
 * Checks the room's asset strings and map config, then turns each DTO cell list into a
 * CellPosition array and wraps them in a CellMapConfigModel and then a RoomModel. Any failed check
 * logs an error and returns null instead of a model. progressType and loadingImageType pass
 * through unchecked.
 */
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.Model.Dto;
using System.Linq;
using Linq.Extras;

namespace BRITEVEX.SocialLift.Room.Model.ModelBuilder
{
    public class RoomConfigModelBuilder : IRoomConfigModelBuilder
    {
        public RoomModel Build(string backgroundUrl, string screenUrl, string slotsTeams, RoomMapConfigDto roomMapConfig,
            string progressType, string loadingImageType)
        {
            if (backgroundUrl.IsNullOrEmpty())
            {
                Log.Error("Social lift: RoomConfigModelBuilder: backgroundUrl is null or empty.");
                return null;
            }
            if (screenUrl.IsNullOrEmpty())
            {
                Log.Error("Social lift: RoomConfigModelBuilder: screenUrl is null or empty.");
                return null;
            }
            if (slotsTeams.IsNullOrEmpty())
            {
                Log.Error("Social lift: RoomConfigModelBuilder: slotsTeams is null or empty.");
                return null;
            }

            // Besides being non-empty, the team value must be one of the known
            // SocialLiftConstants.TeamTypes.
            if (!SocialLiftConstants.TeamTypes.Contains(slotsTeams))
            {
                Log.Error($"SocialLiftConstants.TeamTypes does not contains {slotsTeams}");
                return null;
            }

            if (roomMapConfig == null)
            {
                Log.Error("Social lift: RoomConfigModelBuilder: roomConfig is null.");
                return null;
            }
            // The three lists go to CellMapConfigModel in hall, machine, entry order; the argument
            // order must match that constructor.
            var hallCells = CreateCellPositionModel(roomMapConfig.hallCells);
            var slotMachineCells = CreateCellPositionModel(roomMapConfig.slotMachineCells);
            var entryCells = CreateCellPositionModel(roomMapConfig.entryCells);

            var cellMapConfig = new CellMapConfigModel(roomMapConfig.mapSize, hallCells, slotMachineCells, entryCells);

            return new RoomModel(backgroundUrl, screenUrl, slotsTeams, cellMapConfig, progressType, loadingImageType);
        }

        /// <summary>
        /// Copies row and column one to one, keeping the order and length of the DTO array. Only
        /// the DTO itself is null-checked, so each list must be a non-null array (the DTO fields
        /// start as empty arrays).
        /// </summary>
        private CellPosition[] CreateCellPositionModel(CellConfigDto[] configDto)
        {
            var positionArray = new CellPosition[configDto.Length];
            for (var i = 0; i < configDto.Length; i++)
            {
                positionArray[i] = new CellPosition(configDto[i].row, configDto[i].column);
            }

            return positionArray;
        }
        
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("RoomConfigModelBuilder");

    }
}
