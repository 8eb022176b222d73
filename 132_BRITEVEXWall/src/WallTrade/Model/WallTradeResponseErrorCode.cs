/*
 * Numeric error codes for wall trade responses, plus arrays grouping the codes that belong to ask
 * responses and to trade-result responses.
 */
namespace BRITEVEX.Wall.WallTrade.Model
{
    public class WallTradeResponseErrorCode
    {
        public const int Unknown = -1;
        public const int UserNotInWall = 3070001;
        //Нельзя  запрашиватть элемент обмена
        public const int CoolDownIsActive = 3070002;
        //просрочен
        public const int OrderExpired = 3070004;
        //обмен уже завершен
        public const int OrderAlreadyClosed = 3070005;
        //не найден
        public const int OrderNotFound = 3070006;

        /// <summary>
        /// UserNotInWall belongs to both groups.
        /// </summary>
        public static readonly long[] AskErrors = {UserNotInWall, CoolDownIsActive};

        public static readonly long[] TradeResultErrors =
            {OrderExpired, OrderAlreadyClosed, OrderNotFound, UserNotInWall};
    }
}
