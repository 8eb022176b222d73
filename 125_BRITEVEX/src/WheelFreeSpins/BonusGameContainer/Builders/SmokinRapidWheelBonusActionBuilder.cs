/*
 * Extends the free-spins wheel action builder so that, when built for super free spins, the
 * preview also switches the game to its show_panel state after the base preview steps. The click,
 * click response and build steps are inherited unchanged.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.WheelFreeSpins.BonusGameContainer.Models;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Builders
{
    public class SmokinRapidWheelBonusActionBuilder : FreeSpinsWheelBonusActionBuilder
    {
        /// <summary>
        /// Fixed at construction. It affects both start and restore, since both go through
        /// ShowGamePreview.
        /// </summary>
        private readonly bool _isSuperFs;

        public SmokinRapidWheelBonusActionBuilder(bool isWithExternalWheelWinAnimation, bool isSuperFs) : base(isWithExternalWheelWinAnimation)
        {
            _isSuperFs = isSuperFs;
        }

        protected override BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder ShowGamePreview(FreeSpinsWheelBonusStartModel dto,
                                                                                                    IActionFactoryContainer actionFactoryContainer)
        {
            var animation = base.ShowGamePreview(dto, actionFactoryContainer);
            if (_isSuperFs)
                animation.State.ChangeState("game", "show_panel");
            return animation;
        }
    }
}
