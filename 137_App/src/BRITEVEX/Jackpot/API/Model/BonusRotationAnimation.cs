// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.BonusRotationAnimation is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class BonusRotationAnimation
    {
        public BonusRotationAnimation() { }
        public BonusRotationAnimation(global::Monosyne.Game game, global::Monosyne.Scene.V3.ControlNode arg1, global::System.Collections.Generic.IReadOnlyCollection<global::Monosyne.Scene.V3.SpriteNode> arg2) { }
        public virtual void Dispose() { }
        public virtual void Reset() { }
        public virtual void Run(global::BRITEVEX.CommonViews.Rotation.WheelSpinDirection counterclockwise) { }
        public virtual global::System.Threading.Tasks.Task Stop(float arg0) => default;
        public event global::System.Action<float, float, float> WheelUpdate;
    }
}
