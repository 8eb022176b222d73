/*
 * Default panel presenter factory variant configured by a parameter dictionary. Each override
 * checks a flag read in the constructor and either builds a specialised presenter or defers to the
 * base factory. The total-win override chooses among three presenters in a fixed order. An
 * optional total-win condition built from the dictionary reads the latest response through the
 * supplied function each time it is evaluated.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    using System;
    using System.Collections.Generic;

    using ArtEngine.Core.ArtEngine;

    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.FeatureBet;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

    internal class MultiplierFaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        /// <summary>
        /// Ways count from the constructor; it is shown with the "ways" key for the "ways" title
        /// and with the "lines" key for titles that match no case.
        /// </summary>
        protected readonly int _waysCount;

        private bool _isTotalWin;

        private bool _isTotalWinFsBonusRetrigger;

        /// <summary>
        /// Empty when the key is missing; it is passed unchanged to the two total-win presenters
        /// that take it.
        /// </summary>
        private string _totalWinRespinAs;

        private bool _isTotalWinIndicator;

        private bool _changingMultiplierPresenter;

        private bool _isWelcome;

        private bool _isFeatureBet;

        private bool _isMaxBetTooltipBlock;

        /// <summary>
        /// Selects the welcome text variant; it is empty when the key is absent and null when no
        /// dictionary was given, and both of those fall to the default branch.
        /// </summary>
        private readonly string _title;

        private readonly bool _isAmountFs;

        private readonly bool _isNotResetOnRetriger;

        private readonly bool _idAutoSpin;

        /// <summary>
        /// Null unless the dictionary holds a recognised "totalWinCondition"; it is passed to the
        /// total-win presenters as it is.
        /// </summary>
        private readonly Func<bool> _totalWinCondition;

        private Func<SpinResponseEx> _responseHolderFunc;

        public MultiplierFaceliftBottomPanelPresenterFactory(int waysCount, Func<SpinResponseEx> responseHolderFunc, Dictionary<string, object> presenterParams = null, bool idAutoSpin = false)
        {
            this._idAutoSpin = idAutoSpin;
            this._waysCount = waysCount;
            this._responseHolderFunc = responseHolderFunc;

            // Without a dictionary the constructor returns before reading any keys, so every flag
            // stays false, the title and condition stay null, and every override defers to the
            // base factory.
            if (presenterParams == null)
            {
                return;
            }

            // Each flag is true only when its key exists and Convert.ToBoolean turns the value
            // into true; e.g. "true" or 1 gives true, a missing key gives false, and a value it
            // cannot convert throws here.
            this._isWelcome = presenterParams.ContainsKey("isWelcome") && Convert.ToBoolean(presenterParams["isWelcome"]);
            this._isTotalWin = presenterParams.ContainsKey("isTotalWin") && Convert.ToBoolean(presenterParams["isTotalWin"]);
            this._isTotalWinFsBonusRetrigger = presenterParams.ContainsKey("isTotalWinFsBonusRetrigger") && Convert.ToBoolean(presenterParams["isTotalWinFsBonusRetrigger"]);
            this._totalWinRespinAs = presenterParams.ContainsKey("totalWinRespinAs") ? Convert.ToString(presenterParams["totalWinRespinAs"]) : string.Empty;
            this._isTotalWinIndicator = presenterParams.ContainsKey("isTotalWinIndicator") && Convert.ToBoolean(presenterParams["isTotalWinIndicator"]);
            this._changingMultiplierPresenter = presenterParams.ContainsKey("changingMultiplierPresenter") && Convert.ToBoolean(presenterParams["changingMultiplierPresenter"]);

            this._isFeatureBet = presenterParams.ContainsKey("isFeatureBet") && Convert.ToBoolean(presenterParams["isFeatureBet"]);
            this._isMaxBetTooltipBlock = presenterParams.ContainsKey("isMaxBetTooltipBlock") && Convert.ToBoolean(presenterParams["isMaxBetTooltipBlock"]);

            this._title = presenterParams.ContainsKey("title") ? Convert.ToString(presenterParams["title"]) : string.Empty;
            this._isAmountFs = presenterParams.ContainsKey("isAmountFs") && Convert.ToBoolean(presenterParams["isAmountFs"]);
            this._isNotResetOnRetriger = presenterParams.ContainsKey("isNotResetOnRetriger") && Convert.ToBoolean(presenterParams["isNotResetOnRetriger"]);
            this._totalWinCondition = this.CreateTotalWinCondition(presenterParams);
        }

        public override IBottomPanelButtonsPresenter CreateChangingBetPresenter()
        {
            // Bet changes use multiplier buttons only when this flag is set.
            if (this._changingMultiplierPresenter)
            {
                return new ChangingMultiplierPresenter(
                this.ItemFactory,
                this.BottomPanel,
                this.BetManager,
                this.BottomPanelSounds);
            }

            return base.CreateChangingBetPresenter();
        }

        public override IBottomPanelPresenter CreateWelcomeTextPresenter()
        {
            if (this._isWelcome)
            {
                // E.g. the title "lines" shows the bet manager's max lines, and "feature" shows
                // max lines with the "ways_feature" key.
                switch (this._title)
                {
                    case "ways":
                        return new WelcomeTextInTotalWinPresenter(this.BottomPanel, this._waysCount, "ways");
                    case "lines":
                        return new WelcomeTextInTotalWinPresenter(this.BottomPanel, this.BetManager.MaxLines, "lines");
                    case "feature":
                        return new WelcomeTextInTotalWinPresenter(this.BottomPanel, this.BetManager.MaxLines, "ways_feature");
                }

                // Any other title, including an empty or null one, shows the ways count with the
                // "lines" key.
                return new WelcomeTextInTotalWinPresenter(this.BottomPanel, this._waysCount, "lines");
            }

            return base.CreateWelcomeTextPresenter();
        }

        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // The checks run in a fixed order, so when several flags are set the amount-free-spins
            // presenter is chosen first, then isTotalWin, then the bonus retrigger one.
            if (this._isAmountFs)
            {
                // Both flags go to this presenter; when both are set, the zero sent at free-spin
                // start is itself ignored if the slot state already reports regular free spins.
                return new AliceReturnShowTotalWinInfoPresenter(
                    this.BottomPanel,
                    this.BottomPanelComponent,
                    this.BottomPanel.FramePulse,
                    this.BetManager,
                    this.BottomPanelComponent.StateMachine,
                    this.GameEnvironment.SlotState,
                    this._isAmountFs,
                    this._isNotResetOnRetriger);
            }

            if (this._isTotalWin)
            {
                // This presenter and the next both receive the start-game response, the optional
                // condition and the respin setting read from the dictionary.
                return new ShowTotalWinInfoWithInitialPresenter(
                    this.BottomPanel,
                    this.BottomPanelComponent,
                    this.BottomPanel.FramePulse,
                    this.BetManager,
                    this.GameEnvironment.SlotState, 
                    this.BottomPanelComponent.StartGameResponse,
                    this._totalWinCondition,
                    this._totalWinRespinAs);
            }

            if (this._isTotalWinFsBonusRetrigger)
            {
                return new ShowTotalWinInfoBonusFsRetriggerPresenter(
                    this.BottomPanel, 
                    this.BottomPanelComponent, 
                    this.BottomPanel.FramePulse,
                    this.BetManager,
                    this.GameEnvironment.SlotState, 
                    this.BottomPanelComponent.StartGameResponse,
                    this._totalWinCondition, 
                    this._totalWinRespinAs);
            }

            return base.CreateShowTotalWinInfoPresenter();
        }

        /// <summary>
        /// The "totalWinCondition" value is converted with ParseJObject into a dictionary and its
        /// "conditionType" is read as a string; only "ignoreReSpin" is recognised, and any other
        /// type gives null.
        /// </summary>
        private Func<bool> CreateTotalWinCondition(Dictionary<string, object> data)
        {
            if (!data.ContainsKey("totalWinCondition"))
            {
                return null;
            }
            
            var condition = ((Dictionary<string, object>)data["totalWinCondition"].ParseJObject())["conditionType"].Str();
            switch (condition)
            {
                case "ignoreReSpin":
                    // The response function is called on every evaluation, so the condition
                    // follows the latest response; it is true when that response had no respin.
                    return () => !this._responseHolderFunc().Respin.WasRespin;
            }

            return null;
        }

        public override IBottomPanelPresenter CreateFreeSpinsIndicatorPresenter()
        {
            // When this flag is set, the free-spin indicator presenter is built from the game
            // environment, the event aggregator and the bottom panel.
            if (this._isTotalWinIndicator)
            {
                return new FreespinIndicatorAtBottomPresenter(
                    this.GameEnvironment,
                    this.MachinesEventAggregator,
                    this.BottomPanel);
            }

            return base.CreateFreeSpinsIndicatorPresenter();
        }

        public override IBottomPanelInfoPresenter CreateShowTotalBetInfoPresenter()
        {
            // The feature-bet total bet info and max bet tooltip have separate flags, so either
            // can be turned on alone; both read the composite total bet.
            if (this._isFeatureBet)
            {
                return new FeatureBetTotalBetInfoPresenter(this.BottomPanel, this.BetManager, this.BottomPanelComponent.CompositeTotalBet);
            }

            return base.CreateShowTotalBetInfoPresenter();
        }

        public override MaxBetTooltipBlock CreateMaxBetTooltipBlock()
        {
            if (this._isMaxBetTooltipBlock)
            {
                return new FeatureBetMaxBetTooltipBlock(
                    this.Game,
                    this.BottomPanelComponent.GetMaxBetTooltip(),
                    this.BetManager,
                    this.BottomPanelComponent.CompositeTotalBet);
            }

            return base.CreateMaxBetTooltipBlock();
        }
    }
}
