// Stand-in for the Monosyne engine's component index (Monosyne.Entities.Index): the engine's handle of a component kind, one per
// component name.
namespace Monosyne.Entities
{
    public sealed class Index
    {
        internal Index(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public int Value { get; }

        public override string ToString() => Name;
    }
}
