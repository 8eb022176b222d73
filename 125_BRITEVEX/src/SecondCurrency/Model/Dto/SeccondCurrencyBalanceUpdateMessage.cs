/*
 * Balance change notice: the delta, the new balance, its timestamp, the currency, the bonus type
 * and the event type.
 */
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SecondCurrency.Model.Dto
{
    public class SeccondCurrencyBalanceUpdateMessage
    {
        public double delta;
        public double newBalance;
        public long timestamp;
        public CurrencyId currencyId;
        public BonusTypeId bonusTypeId;
        public string eventType;
    }
}
