/*
 * IDto cut-scene holder: two timers in seconds, an array of lines, a question and bgSound.
 */
namespace BRITEVEX.Stories.Dto.Asset
{
    public class CutSceneDto : SF.Common.Dto.IDto
    {
        public int autoSwitchTimeSec;
        public int autoCloseTimeSec;
        public CutSceneLineDto[] lines;
        public CutSceneQuestionDto question;
        public string bgSound;
    }
}
