/*
 * View events for the tap game; only OnCoinsReceive carries data, a container node, while the
 * others are parameterless.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.SilverLion.View.Game
{
    public interface ISilverLionViewNotifier
    {
        event Action OnTap;
        event Action OnIntroAnimationFinished;
        event Action OnInfoButtonClicked;
        event Action BigCoinShown;
        event Action ReadyForSetJackpot;
        event Action OnShowVipBenefitBadge;
        event Action OnHideVipBenefitBadge;
        event Action<ContainerNode> OnCoinsReceive;
    }
}
