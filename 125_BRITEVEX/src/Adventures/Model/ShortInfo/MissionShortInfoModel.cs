/*
 * Holds an immutable summary of one mission for list use. AdventuresModelBuilder fills it from the
 * short-info DTO, with FinishTime already converted to an absolute UTC instant.
 */
using System;
using BRITEVEX.Adventures.API.Dto.ShortInfo;
using BRITEVEX.Adventures.Model.FullInfo;

namespace BRITEVEX.Adventures.Model.ShortInfo
{
	public class MissionShortInfoModel
	{
		/// <summary>
		/// This shared placeholder has PrevChapterMissionId -1, so HasPreviousMission is false, and
		/// type Unknown, so HasDifficulty is false. Its FinishTime is default(DateTime).
		/// MissionsShortInfoModel detects it by reference comparison.
		/// </summary>
		public static readonly MissionShortInfoModel Empty =
			new MissionShortInfoModel(0, MissionType.Unknown, string.Empty, default(DateTime), 
				false, false, -1, 0, 
				string.Empty ,string.Empty, 0, FullInfo.PowerUpModel.Empty);
		
        public readonly long Id;
        public readonly MissionType MissionType;
        public readonly string Name;
        public readonly DateTime FinishTime;
		public readonly bool HasChapters;
		public readonly long PrevChapterMissionId;
        public readonly bool IsStarted;
        public readonly long Priority;
        public readonly string Description;
        public readonly string MissionUid;
		public readonly int ChapterId;
		public readonly FullInfo.PowerUpModel PowerUpModel;

        public bool HasDifficulty => MissionType == MissionType.DifficultyModesMission;

		/// <summary>
		/// -1 is the sentinel for no previous chapter mission; any other value, including 0, counts
		/// as having one.
		/// </summary>
		public bool HasPreviousMission
		{
			get { return PrevChapterMissionId != -1; }
		}

		public MissionShortInfoModel(long id, MissionType missionType, string name, DateTime finishTime, bool isStarted, bool hasChapters, long prevChapterMissionId,
			long priority, string description, string missionUid, int chapterId, FullInfo.PowerUpModel powerUpModel)
		{
			Id = id;
			MissionType = missionType;
			Name = name;
			FinishTime = finishTime;
			IsStarted = isStarted;
			HasChapters = hasChapters;
			PrevChapterMissionId = prevChapterMissionId;
			Priority = priority;
			Description = description;
			MissionUid = missionUid;
			ChapterId = chapterId;
			PowerUpModel = powerUpModel;
		}
	}
}
