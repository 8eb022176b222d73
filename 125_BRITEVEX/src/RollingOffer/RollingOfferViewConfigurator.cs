/*
 * Turns the service's per-card flags into a view state for each card: the first enabled card is
 * Ready, cards before it are Disabled and cards after it are Locked, and all cards are Disabled
 * when none is enabled.
 */
using System.Linq;
using BRITEVEX.RollingOffer.API;

namespace BRITEVEX.RollingOffer
{
    public class RollingOfferViewConfigurator : IRollingOfferViewConfigurator
    {
        private readonly bool[] _featuresConfig;
        
        public RollingOfferViewConfigurator(IRollingOfferService rollingOfferService)
        {
            // Holds the array taken at construction; a later update assigns a new array that this
            // instance does not see, and a null array makes CardsQuantity and GetViewConfig throw.
            _featuresConfig = rollingOfferService.FeaturesConfig;
        }

        public RollingOfferOptionViewType[] GetViewConfig()
        {
            var index = -1;

            for (var i = 0; i < CardsQuantity; i++)
            {
                if (_featuresConfig[i])
                {
                    index = i;
                    break;
                }
            }

            var result = new RollingOfferOptionViewType[CardsQuantity];

            if (index == -1)
                return result.Select(x => RollingOfferOptionViewType.Disabled).ToArray();

            // Example: flags [false, true, true] give Disabled, Ready, Locked, so the third card
            // is Locked even though its flag is true.
            for (var i = 0; i < CardsQuantity; i++)
            {
                if (i < index)
                    result[i] = RollingOfferOptionViewType.Disabled;
                else if (i > index)
                    result[i] = RollingOfferOptionViewType.Locked;
                else
                    result[i] = RollingOfferOptionViewType.Ready;
            }

            return result;
        }

        public int CardsQuantity => _featuresConfig.Length;
    }
}
