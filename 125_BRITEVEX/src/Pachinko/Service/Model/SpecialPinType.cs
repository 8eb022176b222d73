/*
 * Special pin kinds, numbered implicitly: Sku 0 and Jackpot 1.
 */
namespace BRITEVEX.Pachinko.Service.Model
{
    public enum SpecialPinType
    {
        Sku,
        Jackpot
    }
}
