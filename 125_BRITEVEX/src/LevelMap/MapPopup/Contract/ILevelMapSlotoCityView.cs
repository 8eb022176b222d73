/*
 * Controls the SlotoCity view: static or animated showing, hiding, its animation duration, and
 * set-only position, angle and visibility.
 */
using System;
using Monosyne;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapSlotoCityView : IDisposable
    {
        float GetSlotoCityAnimationDuration();
        void ShowSlotoCityStatic();
        void ShowSlotoCityAnim();
        void HideSlotoCity();
        Vector2D SlotoCityPosition { set; }
        float SlotoCityAngle { set; }
        bool SlotoCityVisible { set; }
    }
}
