// Stand-in for the Monosyne engine's Unit: the one value of a task or result that carries none.
namespace Monosyne
{
    public sealed class Unit
    {
        public static readonly Unit Nothing = new Unit();

        private Unit()
        {
        }
    }
}
