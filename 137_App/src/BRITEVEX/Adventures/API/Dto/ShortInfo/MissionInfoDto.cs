// Written from the program's callers (125/Adventures): a mission in the lobby's list as the server sends it.
namespace BRITEVEX.Adventures.API.Dto.ShortInfo
{
    public class MissionInfoDto
    {
        public long id;
        public long typeId;
        public string name;
        public long timeToFinish;
        public bool started;
        public bool hasChapters;
        public long prevChapterMissionId;
        public long priority;
        public MissionInfoDataDto data;
        public string missionUid;
        public int chapterId;
        public AdventuresPowerUpDto powerUp;
    }

    public class MissionInfoDataDto
    {
        public string description;
    }
}
