namespace BRITEVEX.SlotoCards.API.Commands.Params
{
    /// <summary>
    /// The card packs asked of the cards feature ("BRITEVEX.SlotoCards"/"GetCollectiblesPackagesInfo"), by id.
    /// </summary>
    public class GetCollectiblesPackagesInfoCommandParams
    {
        public string[] PackageIds;
    }
}
