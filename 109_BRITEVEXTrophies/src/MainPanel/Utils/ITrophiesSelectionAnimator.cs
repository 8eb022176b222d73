/*
 * Contract for trophy selection animation by long index: select, unselect, Move and MoveStatic
 * between two indexes, plus an OnFinish event.
 */
using System;

namespace BRITEVEX.Trophies.MainPanel.Utils
{
    public interface ITrophiesSelectionAnimator
    {
        event Action OnFinish;
        
        void SelectItem(long trophyIndex);
        
        void UnselectItem(long trophyIndex);
        
        void Move(long fromTrophyIndex, long toTrophyIndex);
        
        void MoveStatic(long fromTrophyIndex, long toTrophyIndex);
    }
}
