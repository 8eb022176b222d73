/*
 * Picks which popup view to create for a cards-received event, using the lifetime scope that is
 * current when the resolver is constructed. A package that contains any ace card, or that comes
 * from the FINISH_TUTORIAL or PAYMENT trigger, gets the package popup view. Every other package
 * gets the regular popup view.
 */
using Autofac;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Lifetime;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View
{
    class CardsReceivedPopupViewResolver : ICardsReceivedPopupViewResolver
    {
        private readonly IComponentContext _componentContext;

        public CardsReceivedPopupViewResolver(ICurrentLifetimeScopeProvider scopeProvider)
        {
            _componentContext = scopeProvider.CurrentScope;
        }

        public ICardsReceivedPopupView GetPopupView(CardsReceivedEventArgs eventArgs, IEnumerable<CardState> cards)
        {
            var isAce = cards.Any(x => x.IsAceCard);
            if (IsSpecialPackage(isAce, eventArgs.TriggerType))
            {
                // The package view receives 1 as its args value when any card is an ace and 0
                // otherwise, together with MultiSceneResourceAttribute.
                var aceId = isAce ? 1 : 0;
                return _componentContext.CreateView<CardsReceivedPackagePopupView, MultiSceneResourceAttribute>(args: aceId);
            }
            return _componentContext.CreateView<CardsReceivedPopupView>();
        }

        private static bool IsSpecialPackage(bool isAce, string triggerType)
        {
            var specialTriggerIsTutorial = triggerType == "FINISH_TUTORIAL";
            var specialTriggerIsPayment = triggerType == "PAYMENT";

            return isAce || specialTriggerIsPayment || specialTriggerIsTutorial;
        }
    }
}
