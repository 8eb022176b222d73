// Stand-in written from the program's callers: NewMinigameEngine.Core.SceneBase is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class SceneBase
    {
        public virtual void Dispose() { }
        protected virtual void Init() { }
        protected virtual void OnInitialize() { }
        public virtual dynamic Scene { get; set; }
        protected virtual string ScenePath { get; set; }
    }
}
