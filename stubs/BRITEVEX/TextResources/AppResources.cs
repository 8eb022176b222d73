// Stand-in for the app's text resources (BRITEVEX.TextResources.AppResources): the texts the code formats with.
namespace BRITEVEX.TextResources
{
    public static class AppResources
    {
        /// <summary>A dollar amount; {0} is the number.</summary>
        public static string DollarAmountTemplate => "${0}";
    }
}
