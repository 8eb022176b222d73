/*
 * Spin counter view that sets the total spin text and the delta spin text. It toggles visibility
 * and plays the ace animation, both awaitable and cancellable, and exposes the plural text
 * containers of both counters.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.View
{
    public interface IAceSpinIndicatorView
    {
        void SetTotalSpinsCount(string amount);
        void SetDeltaSpinAmount(string amount);
        Task SetVisible(bool visible, System.Threading.CancellationToken token);
        Task ShowAceAnimation(System.Threading.CancellationToken token);
        ContainerNode GetSpinCounterPluralTexts();
        ContainerNode GetTotalSpinsPluralTexts();
    }
}
