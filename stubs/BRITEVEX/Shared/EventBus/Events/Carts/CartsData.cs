// Stand-in written from the program's callers: BRITEVEX.Shared.EventBus.Events.Carts.CartsData is used here but not held by this program.

namespace BRITEVEX.Shared.EventBus.Events.Carts
{
    public partial class CartsData
    {
        public CartsData() { }
        public CartsData(string arg0, int gameId, int arg2) { }
    }
}
