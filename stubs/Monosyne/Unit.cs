// Stand-in for the Monosyne engine's Unit: the value of a task or result that carries none.
namespace Monosyne
{
    public sealed class Unit
    {
        public static readonly Unit Nothing = new Unit();

        public Unit()
        {
        }
    }
}
