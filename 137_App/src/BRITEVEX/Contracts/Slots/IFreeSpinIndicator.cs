// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.IFreeSpinIndicator is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public partial interface IFreeSpinIndicator
    {
        int Count { get; set; }
        string CountFormat { get; set; }
        bool EqualsBySceneObject(global::Monosyne.Scene.V3.ControlNode sceneObject);
        bool EqualsBySceneObject(global::BRITEVEX.Contracts.Slots.IFreeSpinIndicator freeSpinIndicator);
        void Hide();
        bool IsOrientationIndicator { get; set; }
        global::Monosyne.Scene.V3.AbstractNode Node { get; }
        event global::System.Action PanelClick;
        void Show(int value);
        bool Static { get; set; }
    }
}
