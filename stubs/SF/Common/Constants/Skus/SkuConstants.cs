// Stand-in for the framework's SKU ids as numbers (SF.Common.Constants.Skus.SkuConstants): those its callers switch on.
using SF.Common.Model;

namespace SF.Common.Constants.Skus
{
    public static class SkuConstants
    {
        /// <summary>The collectible cards.</summary>
        public const int CardsSkuId = (int)SkuId.SlotoCards;

        /// <summary>A machine given to play (its data names the machine).</summary>
        public const int GamesMachineId = (int)SkuId.GameMania;
    }
}
