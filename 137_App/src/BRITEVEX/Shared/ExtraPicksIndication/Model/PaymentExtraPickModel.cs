using System.Collections.Generic;

namespace BRITEVEX.Shared.ExtraPicksIndication.Model
{
    /// <summary>
    /// The extra picks a payment page's options grant: the pick amount by payment option id. Empty (no rewards, not
    /// valid) when the feature is off or the server gave nothing.
    /// </summary>
    public class PaymentExtraPickModel
    {
        public static readonly PaymentExtraPickModel Empty = new PaymentExtraPickModel(new Dictionary<int, int>(), false);

        public PaymentExtraPickModel(Dictionary<int, int> extraPicksRewards, bool isValid)
        {
            ExtraPicksRewards = extraPicksRewards;
            IsValid = isValid;
        }

        public Dictionary<int, int> ExtraPicksRewards { get; }

        public bool IsValid { get; }
    }
}
