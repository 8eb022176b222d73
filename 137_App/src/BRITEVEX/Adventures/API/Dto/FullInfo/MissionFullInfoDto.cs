// Written from the program's callers (125/Adventures): a mission chapter's map as the server sends it.
namespace BRITEVEX.Adventures.API.Dto.FullInfo
{
    public class MissionFullInfoDto
    {
        public long id;
        public string name;
        public long timeToFinish;
        public long timeTotal;
        public CurrentStepDto currentStep;
        public StepDto[] steps;
        public MissionStatus status;
        public bool hasNextChapter;
        public bool hasChapters;
        public AdventuresPowerUpDto powerUp;
        public string missionUid;
        public int chapterId;
        public int priority;
    }
}
