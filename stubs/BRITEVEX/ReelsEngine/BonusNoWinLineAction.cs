// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.BonusNoWinLineAction is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class BonusNoWinLineAction
    {
        public BonusNoWinLineAction() { }
        public BonusNoWinLineAction(dynamic reelEngine, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, dynamic viewReels, dynamic winLines, dynamic lineModel, dynamic lineRenderObject, dynamic arg6, string arg7, dynamic arg8, global::System.Collections.Generic.List<int> bonusIcons) { }
    }
}
