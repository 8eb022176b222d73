// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.JackpotWinnerDto is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class JackpotWinnerDto
    {
        public virtual string first_name { get; set; }
        public virtual string last_name { get; set; }
        public virtual int machine_id { get; set; }
        public virtual string user_id { get; set; }
        public virtual string user_sn_id { get; set; }
        /// <summary>The prize won, the jackpot's name and when it was won (the server's time stamp).</summary>
        public virtual double prize { get; set; }
        public virtual string jackpot_name { get; set; }
        public virtual long timestamp { get; set; }
    }
}
