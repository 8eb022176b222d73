namespace BRITEVEX.MacauBonus.BonusGameContainer.Models {

    using global::BonusGame.Api.Model.Dto;
    using global::BonusGame.Api.Model.Dto.V1;

    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.MinigameCore.Dto;

    /// <summary>
    /// The macau bonus click model.
    /// </summary>
    public class MacauBonusClickModel : MiniGameClickModel {

        #region Fields

        /// <summary>
        /// The data.
        /// </summary>
        public readonly MacauBonusData Data;

        /// <summary>
        /// The bonus bet.
        /// </summary>
        public readonly double BonusBet;

        /// <summary>
        /// The game over.
        /// </summary>
        public readonly bool GameOver;

        /// <summary>
        /// The game round.
        /// </summary>
        public readonly int GameRound;

        /// <summary>
        /// A value indicating whether this game is in mania mode.
        /// </summary>
        public readonly bool IsMfe;

        /// <summary>
        /// A value indicating whether this is a ticket game.
        /// </summary>
        public readonly bool IsTicketGame;

        /// <summary>
        /// The picks left.
        /// </summary>
        public readonly int PicksLeft;

        /// <summary>
        /// The total multiplier.
        /// </summary>
        public readonly double TotalMultiplier;

        /// <summary>
        /// The total win.
        /// </summary>
        public readonly double TotalWin;

        /// <summary>
        /// The win data.
        /// </summary>
        public readonly BonusGameWinDataDto WinData;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MacauBonusClickModel"/> class.
        /// </summary>
        /// <param name="response">
        /// The response.
        /// </param>
        /// <param name="state">
        /// The state.
        /// </param>
        /// <param name="bonusGameData">
        /// The bonus game data.
        /// </param>
        /// <param name="bonusBet">
        /// The bonus bet.
        /// </param>
        /// <param name="isTicketGame">
        /// Whether the this bonus game is a ticket mania game.
        /// </param>
        public MacauBonusClickModel(
            BonusGameApiPlayDto response,
            MiniGameClickState state,
            BonusGameData bonusGameData,
            double bonusBet,
            bool isTicketGame)
            : base(state) {
            // The play info payload is read with Newtonsoft's ToObject. Missing fields default to
            // 0, so an absent gameRound counts as the first round.
            var info = response.info.ToObject<MacauBonusPlayInfoDto>();

            // The third argument is true only on round 0, so the data model can tell the opening
            // deal from later rounds.
            this.Data = new MacauBonusData(
                response.selectedItems,
                response.combinations,
                info.gameRound == 0);
            this.GameOver = response.gameOver;
            this.PicksLeft = info.picksLeft;
            this.GameRound = info.gameRound;
            // simpleValues must be present in the info payload. If it is null, this line throws
            // NullReferenceException.
            this.TotalMultiplier = info.simpleValues.winMultiplier;
            // The total win is the server multiplier times the bonus bet. For example, a
            // multiplier of 2.5 with a bet of 40 gives 100. This is computed on the client rather
            // than read from the response.
            this.TotalWin = TotalMultiplier * bonusBet;
            this.BonusBet = bonusBet;
            // Mania mode is true only when the launch mode equals Mfe. Every other launch mode
            // counts as regular.
            this.IsMfe = bonusGameData.LaunchMode == BonusLaunchModes.Mfe;
            // This must run after TotalWin is assigned, because the win data is built from the
            // computed total.
            this.WinData = new BonusGameWinDataDto(bonusGameData, this.TotalWin);
            this.IsTicketGame = isTicketGame;
        }

        #endregion

    }

}
