/*
 * Shows the bonus intro scene, by default bonus/intro/scene.object, and lets callers await the
 * start button. WaitForResult builds a StartPopupHandler on the scene for that button id and
 * returns its Result task.
 */
using System.Threading.Tasks;
using NewMinigameEngine.Core;
using NewMinigameEngine.Helpers;

namespace BRITEVEX.Machines.MiniGames.Common.Popups
{
    public class StartPopupBase : SceneBase
    {
        protected readonly string _startButtonId;

        private readonly string _scenePath;

        protected override string ScenePath
        {
            get { return _scenePath; }
        }

        public StartPopupBase(string startButtonId = "btn_start", string scenePath = "bonus/intro/scene.object")
        {
            _startButtonId = startButtonId;
            _scenePath = scenePath;
        }

        virtual public Task WaitForResult()
        {
            return new StartPopupHandler(Scene, _startButtonId).Result;
        }
    }
}
