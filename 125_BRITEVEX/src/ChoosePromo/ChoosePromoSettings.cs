/*
 * Holds the restore option; RestoreAll defaults to true, so every restored promo is shown.
 */
namespace BRITEVEX.ChoosePromo
{
    public class ChoosePromoSettings
    {
        public bool RestoreAll { get; set; } = true;
    }
}
