// Stand-in written from the program's callers: BRITEVEX.InGameNotifications.API.Contracts.Repository.InGameNotificationType is used here but not held by this program.

namespace BRITEVEX.InGameNotifications.API.Contracts.Repository
{
    public partial class InGameNotificationType
    {
        public static dynamic AppLot_Card_1 { get; set; }
        public static dynamic Bakery_SpecialIngredient { get; set; }
        public static dynamic XInARow { get; set; }
    }
}
