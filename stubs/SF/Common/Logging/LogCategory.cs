// Stand-in for the framework's log categories (SF.Common.Logging).
namespace SF.Common.Logging
{
    public static class LogCategory
    {
        public const int Application = 1;
        public const int ThirdParty = 2;
        public const int UiEngine = 3;
        public const int Feature = 4;
        public const int Api = 5;
        public const int Social = 6;
        public const int Machine = 7;
        public const int Init = 8;
        public const int Payments = 9;
        public const int Event = 10;
        public const int Resources = 11;
        /// <summary>The player's account: sign-in and linking (068's adapters).</summary>
        public const int Account = 12;
        public const int Network = 13;
    }
}
