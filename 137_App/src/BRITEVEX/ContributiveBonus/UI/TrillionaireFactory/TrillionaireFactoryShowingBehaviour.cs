using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.ContributiveBonus.Model;
using BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View;
using Core;
using Monosyne;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.CanvasFactory;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory
{
    /// <summary>
    /// The program's own class, written from its caller (TrillionaireFactoryConfiguration.CreateBonusContainer): makes
    /// the bonus's views with the UI factory and shows them on a view context until they close or the bonus's token
    /// ends: the wheel (the mini-game, with the wheel's sectors and the jackpot stage; its info button shows the info
    /// popup over it; its spin is handed to the caller), the win popup of a played wheel and the stage popup. The canvas factories are where the slot's holders are (not used by these
    /// views).
    /// </summary>
    public class TrillionaireFactoryShowingBehaviour
    {
        private readonly UIFactory _uiFactory;
        private readonly ICanvasFactoryProvider _canvasFactoryProvider;
        private readonly CancellationToken _token;

        public TrillionaireFactoryShowingBehaviour(UIFactory uiFactory, ICanvasFactoryProvider canvasFactoryProvider, CancellationToken token)
        {
            _uiFactory = uiFactory;
            _canvasFactoryProvider = canvasFactoryProvider;
            _token = token;
        }

        public Task<OperationResult<Unit>> ShowMiniGame(IViewContext viewContext, KeyValuePair<string, ContributiveBonusState> wheel,
            JackpotStageDataModel jackpotStageData, Action<TrillionaireFactoryMiniGame, string> spin)
        {
            return viewContext.CreateAndShowPopup(() =>
            {
                var miniGame = _uiFactory.CreateAndInitialize<TrillionaireFactoryMiniGame>();
                miniGame.SetData(wheel);
                miniGame.SetJackpotData(jackpotStageData, false);
                miniGame.InfoButtonClicked += () => ShowInfoPopup(viewContext);
                miniGame.Spin += bonusName => spin(miniGame, bonusName);
                return miniGame;
            }, _token);
        }

        public Task<OperationResult<Unit>> ShowInfoPopup(IViewContext viewContext)
        {
            return viewContext.CreateAndShowPopup(() => _uiFactory.CreateAndInitialize<TrillionaireFactoryInfoPopup>(), _token);
        }

        public Task<OperationResult<Unit>> ShowWinPopup(IViewContext viewContext, string winType, ContributiveBonusWinDto win)
        {
            return viewContext.CreateAndShowPopup(() =>
            {
                var popup = _uiFactory.Create<TrillionaireFactoryPopup>(true, 0);
                popup.SetData(winType, win);
                return popup;
            }, _token);
        }

        public Task<OperationResult<Unit>> ShowStagePopup(IViewContext viewContext, JackpotStageDataModel jackpotStageData)
        {
            return viewContext.CreateAndShowPopup(() =>
            {
                var popup = _uiFactory.CreateAndInitialize<TrillionaireFatoryStagePopup>();
                popup.SetData(jackpotStageData);
                return popup;
            }, _token);
        }
    }
}
