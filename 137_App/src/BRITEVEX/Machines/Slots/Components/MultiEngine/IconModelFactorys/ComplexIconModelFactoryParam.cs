// Written from the program's callers: ComplexIconModelFactoryParam (named under BRITEVEX.Machines.SlotEngine by 125's divided
// icon model component and under ...FakeReels.RulesChain.Builders by 381; one class here, beside the other icon model
// factories): one part of a complex icon model, the factory that builds it and the icon ids it draws (none: every id
// that no other part names).
namespace BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys
{
    public class ComplexIconModelFactoryParam
    {
        public ComplexIconModelFactoryParam(IIconModelFactory iconModelFactory, params int[] icons)
        {
            IconModelFactory = iconModelFactory;
            Icons = icons ?? new int[0];
        }

        public IIconModelFactory IconModelFactory { get; }

        public int[] Icons { get; }
    }
}
