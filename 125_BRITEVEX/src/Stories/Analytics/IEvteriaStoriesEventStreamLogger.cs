/*
 * Declares analytics for story cut scenes, and each call takes the StoryCutSceneModel concerned.
 * The timing calls also take a CutSceneType of Generic, Question or Branching.
 */
using BRITEVEX.Stories.Model.CutScene;

namespace BRITEVEX.Stories.Analytics
{
    public enum CutSceneType
    {
        Generic,
        Question,
        Branching
    }

    public interface ISlotoStoriesEventStreamLogger
    {
        void LogCutSceneStarted(StoryCutSceneModel cutSceneModel);
        void LogCutSceneFinished(StoryCutSceneModel cutSceneModel, bool isSkipped);
        void LogCutSceneOnClick(StoryCutSceneModel cutSceneModel);
        /// <summary>
        /// The interface fixes no unit for time.
        /// </summary>
        void LogCutSceneLoadingTime(StoryCutSceneModel cutSceneModel, CutSceneType type, int time);
        void LogTimeSpentOnCutScene(StoryCutSceneModel cutSceneModel, CutSceneType type, int time);
        void LogCutSceneChoice(StoryCutSceneModel cutSceneModel, int selectedChoice, int totalChoices);
    }
}
