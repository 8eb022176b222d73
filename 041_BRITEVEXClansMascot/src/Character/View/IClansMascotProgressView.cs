/*
 * Progress header view: raises a click event, updates a float bar and the current and target
 * texts, adds item icons, and can show completion or an arrow.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.View
{
    public interface IClansMascotProgressView
    {
        event Action ProgressBtnClicked;

        AbstractNode GetView { get; }

        void UpdateMascotProgressBar(float progress);
        void UpdateProgressCurrentText(string currentTxt);
        void UpdateProgressTargetText(string targetTxt);
        void AddItemIcon(AbstractNode iconView);
        void ShowCompleted();
        void ShowArrow();
    }
}
