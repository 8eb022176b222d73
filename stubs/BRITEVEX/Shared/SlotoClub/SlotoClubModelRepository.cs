// Stand-in for the framework's club model of a session (BRITEVEX.Shared.SlotoClub.SlotoClubModelRepository): raises
// SlotoClubMessageIsShowing for each message the club panel shows (ShowMessage, as the panel does).
using System;
using System.Collections.Generic;

namespace BRITEVEX.Shared.SlotoClub
{
    public class SlotoClubModelRepository
    {
        public event Action<ISlotoClubMessage> SlotoClubMessageIsShowing;

        /// <summary>Whether the player's club boosts the mega bonus, the golden spin, the special bonus (star dice): not
        /// until the club's model says so.</summary>
        public bool IsMegaBonusBoostActive { get; set; }
        public bool IsGoldenSpinBoostActive { get; set; }
        public bool IsSpecialBonusBoostActive { get; set; }

        private readonly Dictionary<double, double> _maniaPointsByPaymentValue = new Dictionary<double, double>();

        /// <summary>The club points a payment of this value earns, by the exchange rate data read (0 when none).</summary>
        public double GetManiaPointByPaymentValue(double paymentValue) =>
            _maniaPointsByPaymentValue.TryGetValue(paymentValue, out var points) ? points : 0;

        public void AddPaymentValue(double paymentValue, double maniaPoints = 0) => _maniaPointsByPaymentValue[paymentValue] = maniaPoints;

        public void ShowMessage(ISlotoClubMessage message)
        {
            SlotoClubMessageIsShowing?.Invoke(message);
        }
    }
}
