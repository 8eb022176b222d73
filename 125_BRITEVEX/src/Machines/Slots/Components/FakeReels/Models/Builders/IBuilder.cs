/*
 * Generic one-step builder that is covariant in its result and contravariant in its source.
 */
namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders
{
    public interface IBuilder<out TResult, in TSource>
    {
        TResult Build(TSource source);
    }
}
