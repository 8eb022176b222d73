/*
 * Holds the mission list and tracks which mission is active. GetActiveMission picks the first
 * started mission, or otherwise the one with the lowest priority value. It caches that choice
 * until ActivateMission replaces it.
 */
using System.Linq;
using Monosyne.Ext;

namespace BRITEVEX.Adventures.Model.ShortInfo
{
	public class MissionsShortInfoModel
	{
		public static readonly MissionsShortInfoModel Empty = 
											new MissionsShortInfoModel(Core.Utils.Array<MissionShortInfoModel>.Empty);
		
		private readonly MissionShortInfoModel[] _missionsInfo;
		private MissionShortInfoModel _activeMission = MissionShortInfoModel.Empty;

		public MissionsShortInfoModel(MissionShortInfoModel[] missions)
		{
			_missionsInfo = missions;
		}

		/// <summary>
		/// The first started mission found wins outright. Otherwise, ties on priority keep the
		/// earlier mission because the comparison is strictly less-than. For example, priorities 5,
		/// 2, 2 with none started pick the first 2.
		/// </summary>
		private MissionShortInfoModel GetActiveOrTopMission()
		{
			long minPriority = _missionsInfo.Length > 0 ? _missionsInfo[0].Priority : 0;
			MissionShortInfoModel topMission = _missionsInfo.Length > 0 ? _missionsInfo[0] : MissionShortInfoModel.Empty;
			foreach (MissionShortInfoModel mission in _missionsInfo)
			{
				if (mission.IsStarted)
				{
					topMission = mission;
					break;
				}

				if (mission.Priority < minPriority)
				{
					topMission = mission;
					minPriority = mission.Priority;
				}
			}

			return topMission;
		}

		public MissionShortInfoModel[] GetOrderedMissionsByType(MissionType missionType)
		{
			// OrderBy is stable, so missions with equal priority keep their original relative
			// order.
			return _missionsInfo
				.Where(m => m.MissionType == missionType)
				.OrderBy(m => m.Priority)
				.Select(m => m)
				.ToArray();
		}

		public MissionShortInfoModel GetMissionById(long id)
		{
			return _missionsInfo.FirstOrDefault(x => x.Id == id) ?? MissionShortInfoModel.Empty;
		}

		public MissionShortInfoModel GetActiveMission()
		{
			// The cache is keyed on the Empty reference, so with no missions the search reruns on
			// every call.
			if (_activeMission == MissionShortInfoModel.Empty)
			{
				_activeMission = GetActiveOrTopMission();
			}

			return _activeMission;
		}

		public void ActivateMission(MissionShortInfoModel mission)
		{
			_activeMission = mission;
		}
	}
}
