/*
 * Declares a builder that makes a PrizesSimpleItemModel from one parameters object.
 */
namespace BRITEVEX.SlotoCards.Prizes.UI.Builder
{
    public interface IPrizesSimpleItemModelBuilder
    {
        PrizesSimpleItemModel Build(PrizesSimpleItemModelBuildParameters p);
    }
}
