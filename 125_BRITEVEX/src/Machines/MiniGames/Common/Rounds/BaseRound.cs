/*
 * Base for a scene-backed bonus round. The scene path comes from the constructor, callers await
 * WaitForResult with the processor, and Start and End are optional hooks that do nothing by
 * default.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.MiniGames.Common.Rounds
{
    public abstract class BaseRound : SceneBase
    {
        private readonly string _path;

        public BaseRound()
        {

        }

        public BaseRound(string path)
        {
            _path = path;
        }


        protected override string ScenePath
        {
            get { return _path; }
        }

        public abstract Task<object> WaitForResult(Processor processor);

        public virtual void Start( object parameters = null ){}
        public virtual void End() { }

        public abstract Task OnRestore(DtoBase dto);
    }
}
