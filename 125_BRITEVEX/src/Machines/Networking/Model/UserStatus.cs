namespace BRITEVEX.Machines.Networking.Model
{
    /// <summary>
    /// Простые данные юзера - его баланс
    /// </summary>
    public class UserStatus
    {
        public double Balance;

        /// <summary>
        /// A shared instance. Changing its Balance changes it for every user of Empty.
        /// </summary>
        public static readonly UserStatus Empty = new UserStatus();
    }
}
