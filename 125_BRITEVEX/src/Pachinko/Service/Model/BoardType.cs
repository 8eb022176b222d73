/*
 * A static class of board type strings rather than an enum. Regular maps to "pachinko-classic".
 */
namespace BRITEVEX.Pachinko.Service.Model
{
    public static class BoardType
    {
        public const string Regular = "pachinko-classic";
    }
}
