using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Networking.Model.Interface
{
    /// <summary>
    /// Jackpot queries for a response, by jackpot id.
    /// </summary>
    public interface IJackpotModel 
    {
        /// <summary>
        /// Gets Jackpot Type
        /// </summary>
        /// <param name="jackpotId">jackpot id</param>
        /// <returns>Jackpot type</returns>
        JackpotTypeInfo GetJackpotType(int jackpotId);

        /// <summary>
        /// Gets win multiplier for jackpot
        /// </summary>
        /// <param name="jackpotId">jackpot id</param>
        /// <returns>multiplier</returns>
        double GetJackpotMultiplier(int jackpotId);

        /// <summary>
        /// Returns progressive id
        /// </summary>
        /// <param name="jackpotId">jackpotId</param>
        int GetProgressiveByJackpot(int jackpotId);

        /// <summary>
        /// Checks whether any of jackpots is won
        /// </summary>
        /// <param name="jackpotIds">jackpot ids</param>
        /// <returns>true, if any of jackpots is won</returns>
        bool IsAnyJackpotWon(int[] jackpotIds);

        /// <summary>
        /// Checks whether the jackpot is won
        /// </summary>
        /// <param name="jackpotId">jackpot id</param>
        /// <returns>true, if jackpot is won</returns>
        bool IsJackpotWon(int jackpotId);
    }
}
