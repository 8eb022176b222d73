/*
 * Result of a jackpot view. Nothing is the zero default, followed by Success, CloseAll and Error.
 */
namespace BRITEVEX.SagaJackpot.Enum
{
    public enum SagaJackpotViewResult
    {
        Nothing,
        Success,
        CloseAll,
        Error  
    }
}
