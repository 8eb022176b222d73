namespace BRITEVEX.PersonalJackpots.API.Data
{
    /// <summary>
    /// What a slot component sends on "BRITEVEX.PersonalJackpots" (AddKeys, RequestGetDataFromServer, RequestChangeBet):
    /// the jackpot type it shows (Key, also the server's "jackpotType"), the group whose prize-pool pushes update it,
    /// and the slot's current total bet.
    /// </summary>
    public class PersonalJackpotsData
    {
        public string Key { get; set; }
        public string GroupKey { get; set; }
        public long CurrentTotalBet { get; set; }
    }
}
