/*
 * Character view contract: members returning Task, namely disappearing, sitting down at or leaving
 * a machine, winning and MoveTo, can be awaited before the next step, while moving, standing,
 * seated-behind-machine and spin animations return at once; Position can also be set directly
 * without MoveTo.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Character.Model;
using Monosyne;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.SocialLift.Character.View
{
    public interface ICharacterView : IPresenterView, IDisposable
    {
        Task ShowDisappearanceAnimation();

        void ShowMovingAnimation(CharacterDirection direction);

        void ShowStandingAnimation(CharacterDirection direction);

        Task ShowSeatToMachineAnimation();

        Task ShowLeaveMachineAnimation();

        void ShowSeatingBehindMachineAnimation();

        void ShowSpinMachineAnimation();

        Task ShowWinAnimation();

        Vector2D Position { get; set; }
        
        void SetVisibility(bool visibility);

        Task MoveTo(Vector2D to);
    }
}
