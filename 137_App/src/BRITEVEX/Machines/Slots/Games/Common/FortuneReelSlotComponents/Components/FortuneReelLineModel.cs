// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components.FortuneReelLineModel is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.Components
{
    public partial class FortuneReelLineModel : global::ReelsEngine.Lines.ILineModel
    {
        public FortuneReelLineModel() { }
        /// <summary>
        /// The arguments are typed dynamic, so any object is accepted at compile time; nothing here
        /// reads them.
        /// </summary>
        public FortuneReelLineModel(dynamic polylineSheet, dynamic symbolsBounds, dynamic reelsBounds, int lineWidth, dynamic arg4) { }
        /// <summary>
        /// Each lookup returns the default of its return type without touching any state; the
        /// methods are virtual, so a subclass can return real lines in their place.
        /// </summary>
        public virtual global::ReelsEngine.Lines.ColoringLine GetLine(int index) => default;
        public virtual global::Monosyne.Polyline.PolylinePoints GetLineData(int index) => default;
        public virtual global::ReelsEngine.Lines.ColoringLine GetSymbolBoundLine(int index) => default;
        public virtual global::Monosyne.Polyline.PolylinePoints GetSymbolBoundLineData(int index) => default;
        /// <summary>
        /// The reel-bound pair is keyed by a reel index and an icon rather than by a line index.
        /// </summary>
        public virtual global::ReelsEngine.Lines.ColoringLine GetReelBoundLine(int reelIndex, int icon) => default;
        public virtual global::Monosyne.Polyline.PolylinePoints GetReelBoundLineData(int reelIndex, int icon) => default;
    }
}
