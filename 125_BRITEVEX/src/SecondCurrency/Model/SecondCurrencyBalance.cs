/*
 * Holds one currency's balance and the timestamp of the data it came from, both starting at -1,
 * and decides whether an incoming value replaces it.
 */
using SF.Common.Utils;

using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SecondCurrency.Model
{
    public class SecondCurrencyBalance
    {
        public const double NoBalanceDataValue = -1;
        public const long SyncUpdateTs = -1;

        public CurrencyId Id { get; }
        public double Value { get; private set; }
        public long LastUpdateDataTs { get; private set; }

        public SecondCurrencyBalance(CurrencyId id)
        {
            Id = id;
            Value = NoBalanceDataValue;
            LastUpdateDataTs = SyncUpdateTs;
        }

        /// <summary>
        /// Check if current balance value is actual.
        /// </summary>
        public bool Update(double value, long updateDataTs)
        {
            //Compare current update data timestamp with last ts.
            bool isActual = updateDataTs == SyncUpdateTs || 
                            updateDataTs > LastUpdateDataTs && !value.IsEqual(Value);
            // Example: at timestamp 100 with value 50, Update(50, 120) keeps 50, moves the
            // timestamp to 120 and returns false. Update(60, 90) is ignored, and Update(60, -1)
            // applies 60 and resets the timestamp to -1.
            if (isActual)
            {
                Value = value;
                LastUpdateDataTs = updateDataTs;
            }
            else if (updateDataTs > LastUpdateDataTs)
            {
                LastUpdateDataTs = updateDataTs;
            }

            return isActual;
        }
    }
}
