/*
 * Holds one room's state: the fixed layout from a CellMapConfigModel, plus users, profiles,
 * progress and machine indications that change at runtime. The constructor builds two lookup maps
 * between cell positions and typed CellContent values (hall or slot machine, with an index), and
 * most queries use them. Free-cell searches compare against the positions of the stored users.
 * StoreUserModel and UserLeftRoom therefore have to keep the user dictionary current for those
 * results to hold.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Linq.Extras;
using Monosyne;
using SF.Common.Utils;
using BRITEVEX.SocialLift.Api.Models.Profile;
using BRITEVEX.SocialLift.Api.Models.RoomProgress;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Api.Models.MachineStates;

namespace BRITEVEX.SocialLift.Room.Model
{
    public class RoomModel
    {
        public string RoomNumber { get; private set; }

        /// <summary>
        /// Returns the internal array itself, so a caller's writes would change the room's entries.
        /// </summary>
        public CellPosition[] RoomEntries => _roomEntries;

        public CellPosition[] MachineCells => _machineCells;

        /// <summary>
        /// Entries first, then hall cells, then machine cells. Hall and entry CellContent ids are
        /// indexes into this array.
        /// </summary>
        public CellPosition[] AllCells { get; private set; }

        public int UserInactiveIntervalMs { get; private set; }

        public readonly string BgImageUrl;
        public readonly string ScreenUrl;
        public readonly string SlotsTeams;
        public readonly int GridSize;
        public readonly string ProgressType;
        public readonly string LoadingImageType;

        /// <summary>
        /// Builds a new read-only wrapper on every access, so it is never null.
        /// </summary>
        public IReadOnlyDictionary<string, CharacterModel> Users
            => new ReadOnlyDictionary<string, CharacterModel>(_users);
        
        public MachineIndication[] MachineIndication = new MachineIndication[0];
        public readonly Dictionary<string, SocialLiftUserProfileModel> UsersProfiles = new Dictionary<string, SocialLiftUserProfileModel>();
        public SocialLiftRoomProgressModel RoomProgress = SocialLiftRoomProgressModel.Empty;

        /// <summary>
        /// Rebuilt on every access, including each loop pass in the free-cell searches.
        /// </summary>
        private CellPosition[] OccupiedPositions => Users.Values
            .Select(model => model.Position)
            .ToArray();

        /// <summary>
        /// Maps a position to what it holds. A position missing from this map is outside the
        /// walkable map.
        /// </summary>
        private readonly Dictionary<CellPosition, CellContent> _typedIndexes
            = new Dictionary<CellPosition, CellContent>();

        /// <summary>
        /// Reverse of _typedIndexes, used by ToCellPosition.
        /// </summary>
        private readonly Dictionary<CellContent, CellPosition> _commonPositions
            = new Dictionary<CellContent, CellPosition>();

        private CellPosition[] _roomEntries = new CellPosition[0];
        private CellPosition[] _machineCells = new CellPosition[0];

        private readonly Dictionary<string, CharacterModel> _users
            = new Dictionary<string, CharacterModel>();
        
        public RoomModel(string bgImageUrl, string screenUrl, string slotsTeams,
            CellMapConfigModel cellMapConfigModel, string progressType, string loadingImageType)
        {
            BgImageUrl = bgImageUrl;
            ScreenUrl = screenUrl;
            SlotsTeams = slotsTeams;
            GridSize = cellMapConfigModel.MapSize;
            ProgressType = progressType;
            LoadingImageType = loadingImageType;
            InitPositionDictionary(cellMapConfigModel);
        }
        
        /// <summary>
        /// A model with the same UserId replaces the earlier one.
        /// </summary>
        public void StoreUserModel(CharacterModel userModel)
        {
            _users[userModel.UserId] = userModel;
        }

        public bool IsUserExistInRoom(string userId)
        {
            return Users.ContainsKey(userId);
        }

        /// <summary>
        /// Removes both the character and the profile; an unknown id changes nothing.
        /// </summary>
        public void UserLeftRoom(string userId)
        {
            _users.Remove(userId);
            RemoveUserProfile(userId);
        }

        public void StoreUserProfile(SocialLiftUserProfileModel profileModel)
        {
            UsersProfiles[profileModel.UserId] = profileModel;
        }
        
        public void StoreUserProfiles(SocialLiftUserProfileModel[] profileModels)
        {
            foreach(var m in profileModels)
                StoreUserProfile(m);
        }

        public void RemoveUserProfile(string userId)
        {
            if (UsersProfiles.ContainsKey(userId))
                UsersProfiles.Remove(userId);
        }

        public void UpdateRoomNumber(string number)
        {
            RoomNumber = number;
        }
        
        public void SetUserInactiveInterval(int interval)
        {
            UserInactiveIntervalMs = interval;
        }
        
        private void InitPositionDictionary(CellMapConfigModel cellMapConfigModel)
        {

            // Because entries come first, an entry's index in AllCells equals its index in
            // EntryCells. Hall indexes are offset by the entry count: with 2 entries, the first
            // hall cell gets Hall id 2.
            AllCells = cellMapConfigModel.EntryCells
                .Concat(cellMapConfigModel.HallCells)
                .ToArray()
                .Concat(cellMapConfigModel.MachineCells)
                .ToArray();

            _roomEntries = cellMapConfigModel.EntryCells;
            foreach (var entryCell in _roomEntries)
            {
                // Entry cells are typed as Hall, so they count as passable and share the Hall id
                // space with hall cells.
                var entryType = new CellContent(CellContentType.Hall, AllCells.IndexOf(entryCell));
                _typedIndexes[entryCell] = entryType;
                _commonPositions[entryType] = entryCell;
            }

            _machineCells = cellMapConfigModel.MachineCells;
            foreach (var machineCell in _machineCells)
            {
                // Machine ids are indexes within the machine list, not within AllCells, so they
                // match the machineId used by GetSlotMachineCell and GetFreeMachines.
                var entryType = new CellContent(CellContentType.SlotMachine, cellMapConfigModel.MachineCells.IndexOf(machineCell));
                _typedIndexes[machineCell] = entryType;
                _commonPositions[entryType] = machineCell;
            }
            
            // This loop runs last, so if a position is in both the hall and machine lists, the
            // Hall type overwrites the machine type in _typedIndexes.
            foreach (var hallCell in cellMapConfigModel.HallCells)
            {
                var cellContent = new CellContent(CellContentType.Hall, AllCells.IndexOf(hallCell));
                _typedIndexes[hallCell] = cellContent;
                _commonPositions[cellContent] = hallCell;
            }
        }

        public CellContent GetCellContent(CellPosition position)
        {
            return _typedIndexes.TryGetValue(position, out var value) ? value : CellContent.Unknown;
        }

        public CellContent GetUserPositionContent(string userId)
        {
            if (!Users.ContainsKey(userId))
                return CellContent.Unknown;

            return GetCellContent(Users[userId].Position);
        }

        /// <summary>
        /// Tries the entries in random order and returns the first one no user stands on. If all
        /// are taken, it still returns a random entry. At least one entry cell is required.
        /// </summary>
        public CellPosition GetRandomFreeEntryCell()
        {
            var indexes = Enumerable.Range(0, _roomEntries.Length)
                .ToArray();
            
            ArrayUtils.Shuffle(indexes);

            foreach (var occupiedIndex in indexes)
            {
                if (OccupiedPositions.Contains(_roomEntries[occupiedIndex])) 
                    continue;
                
                return _roomEntries[occupiedIndex];
            }

            Dev.Log.Warning("GetRandomFreeEntryCell method didn't find a free position.");
            return _roomEntries[indexes.First()];
        }

        /// <summary>
        /// Reverse lookup: a Hall id resolves to an entry or hall cell, and a SlotMachine id to a
        /// machine cell. An unmapped pair yields CellPosition.Empty.
        /// </summary>
        public CellPosition ToCellPosition(CellContentType positionType, int contentIndex)
        {
            var position = new CellContent(positionType, contentIndex);
            return _commonPositions.TryGetValue(position, out var cellPosition) ? cellPosition : CellPosition.Empty;
        }

        public CellPosition GetSlotMachineCell(int machineId)
        {
            if (machineId < 0 || machineId >= _machineCells.Length)
                return CellPosition.Empty;

            return _machineCells[machineId];
        }

        /// <summary>
        /// Only Hall content is passable, and that includes entries; machine cells and cells off
        /// the map are not.
        /// </summary>
        public bool IsPassableCell(CellPosition position)
        {
            return _typedIndexes.TryGetValue(position, out var value) && value.ContentType == CellContentType.Hall;
        }

        /// <summary>
        /// Searches square rings around the position at distance 1, 2, and so on, up to GridSize -
        /// 1, and stops at the first ring with any free passable cell. The priority option prefers
        /// the diagonal cell one row and one column further: from (3,3) it checks (4,4). Otherwise
        /// it picks randomly within that ring. It returns CellPosition.Empty if no ring has a free
        /// cell.
        /// </summary>
        public CellPosition GetNearestRandomFreePosition(CellPosition currentPosition,
            bool bottomPositionHasHigherPriority = false)
        {
            var foundedPositions = new CellPosition[0];
            for (var i = 1; i < GridSize; i++)
            {
                foundedPositions = GetNearestFreePositionsWithStep(currentPosition, i);
                if (foundedPositions.Length != 0)
                    break;
            }

            if (foundedPositions.Length == 0)
                return CellPosition.Empty;

            var resultPositions = foundedPositions.ToArray();
            if (bottomPositionHasHigherPriority)
            {
                var index = resultPositions.IndexOf(p =>
                    p.RowId == currentPosition.RowId + 1 && p.ColumnId == currentPosition.ColumnId + 1);
                if (index >= 0)
                    return resultPositions[index];
            }

            ArrayUtils.Shuffle(resultPositions);
            return resultPositions.FirstOrDefault();
        }

        private CellPosition[] GetNearestFreePositionsWithStep(CellPosition currentPosition, int step)
        {
            // Removing the square of radius step-1 from the square of radius step leaves only the
            // ring. For step 1, the 9 cells minus the centre leave the 8 neighbours.
            var prevStepPositions = GetAllNearestPositionsWithStep(currentPosition, step - 1);
            var currentStepPositions = GetAllNearestPositionsWithStep(currentPosition, step);

            var freePositions = new List<CellPosition>();

            foreach (var position in currentStepPositions)
            {
                if (prevStepPositions.Contains(position))
                    continue;

                //Double-check that positions meet to the grid and passable
                if (position.RowId <= GridSize && position.ColumnId <= GridSize && IsPassableCell(position) &&
                    !OccupiedPositions.Contains(position))
                    freePositions.Add(position);
            }

            return freePositions.ToArray();
        }

        /// <summary>
        /// Returns every cell in the (2*step+1)² square around the position, unfiltered. Step 0
        /// gives just the centre, and coordinates may be negative.
        /// </summary>
        private CellPosition[] GetAllNearestPositionsWithStep(CellPosition currentPosition, int step)
        {
            var nearestPosition = new List<CellPosition>();
            for (var i = currentPosition.RowId - step; i <= currentPosition.RowId + step; i++)
            {
                for (var j = currentPosition.ColumnId - step; j <= currentPosition.ColumnId + step; j++)
                    nearestPosition.Add(new CellPosition(i, j));
            }

            return nearestPosition.ToArray();
        }

        /// <summary>
        /// Lists the machine id under each user standing on a machine cell. Two users on the same
        /// machine give that id twice.
        /// </summary>
        public int[] GetOccupiedMachines()
        {
            var result = new List<int>();
            foreach (var charModel in Users.Values)
            {
                var cellContent = GetCellContent(charModel.Position);
                if (cellContent.ContentType == CellContentType.SlotMachine)
                {
                    result.Add(cellContent.Id);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Returns machine indexes 0..n-1 that nobody stands on: with 4 machines and users on 1 and
        /// 3, the result is [0, 2].
        /// </summary>
        public int[] GetFreeMachines()
        {
            var occupiedMachines = GetOccupiedMachines();
            var result = new List<int>();
            for (var i = 0; i < _machineCells.Length; i++)
            {
                if (!occupiedMachines.Contains(i))
                    result.Add(i);
            }

            return result.ToArray();
        }

        /// <summary>
        /// A user who is not in the room counts as level 0.
        /// </summary>
        public int GetOnFireLevel(string userId)
        {
            if (Users != null && Users.ContainsKey(userId))
            {
                return Users[userId].OnFireLevel;
            }

            return 0;
        }
    }
}
