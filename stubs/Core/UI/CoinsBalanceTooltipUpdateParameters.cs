// Stand-in for the maker's coins balance tooltip parameters (Core.UI): the coins a collect added, the balance after it,
// the view the tooltip shows over and whether it is shown at once.
using Monosyne.Scene.V3;

namespace Core.UI
{
    public class CoinsBalanceTooltipUpdateParameters
    {
        public CoinsBalanceTooltipUpdateParameters(double delta, double balance, ContainerNode view, bool immediate)
        {
            Delta = delta;
            Balance = balance;
            View = view;
            Immediate = immediate;
        }

        public double Delta { get; }
        public double Balance { get; }
        public ContainerNode View { get; }
        public bool Immediate { get; }
    }
}
