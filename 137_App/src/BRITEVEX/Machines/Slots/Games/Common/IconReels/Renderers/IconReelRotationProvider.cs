// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.IconReelRotationProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public partial class IconReelRotationProvider
    {
        public IconReelRotationProvider() { }
        public virtual void ChangeSpeed(int reel, int line, float speed) { }
        /// <summary>
        /// Returns the default IconReelSlotState for any reel and line, even one out of range,
        /// since no per-cell state is kept.
        /// </summary>
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.IconReels.IconReelSlotState GetRotationState(int reel, int line) => default;
        /// <summary>
        /// Always false, so RotatingIconsRenderer.RenderIcons reports something to draw only when
        /// its own icon list is not empty.
        /// </summary>
        public virtual bool HasAnyActiveIcons() => default;
        /// <summary>
        /// None of the five arguments is kept.
        /// </summary>
        public IconReelRotationProvider(dynamic arg0, dynamic arg1, dynamic arg2, global::BRITEVEX.Machines.Slots.Games.Common.IconReels.IconSource.IUpdatableIconSource arg3, global::BRITEVEX.Machines.Slots.Games.Common.IconReels.IconReelIconsSceneObject arg4) { }
        /// <summary>
        /// The cell setters, rotation start and stop, and Update have empty bodies, so none of them
        /// changes what GetRotationState returns.
        /// </summary>
        public virtual void SetLocalCell(int reel, int line, global::Monosyne.RectangleF localCell) { }
        public virtual void SetWorldCell(int reel, int line, global::Monosyne.RectangleF worldCell) { }
        public virtual void StartRotation(int reel, int line, float arg2, float speed) { }
        public virtual void StopRotation(int reel, int line, float arg2) { }
        public virtual void Update(global::Monosyne.GameTime arg0) { }
    }
}
