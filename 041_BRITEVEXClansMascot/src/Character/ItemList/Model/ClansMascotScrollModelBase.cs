/*
 * Empty abstract base that lets header and item models share one scroll model array.
 */
namespace BRITEVEX.ClansMascot.Character.ItemList.Model
{
    public abstract class ClansMascotScrollModelBase
    {
        protected ClansMascotScrollModelBase() { }
    }
}
