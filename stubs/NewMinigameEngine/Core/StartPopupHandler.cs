// Stand-in written from the program's callers: NewMinigameEngine.Core.StartPopupHandler is used here but not held by this program.
// Its task completes when the popup's start button (by its id; StartPopupBase's "btn_start") is clicked.
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;

namespace NewMinigameEngine.Core
{
    public partial class StartPopupHandler
    {
        public StartPopupHandler() { }
        public virtual global::System.Threading.Tasks.Task Result { get; set; }
        public StartPopupHandler(global::Monosyne.Scene.V3.AbstractNode scene, string startButtonId)
        {
            var result = new global::System.Threading.Tasks.TaskCompletionSource<bool>();
            var button = scene.FindById<AbstractButtonNode>(startButtonId);
            global::System.Action clicked = null;
            clicked = () => { button.Clicked -= clicked; result.TrySetResult(true); };
            button.Clicked += clicked;
            Result = result.Task;
        }
    }
}
