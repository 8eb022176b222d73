// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Lifetime.CardsHistoryServiceDecorator is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.Lifetime
{
    public partial class CardsHistoryServiceDecorator
    {
    }
}
