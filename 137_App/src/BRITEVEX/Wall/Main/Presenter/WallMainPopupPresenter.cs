// The clan wall popup's posts: the table of the active tab's posts (those of its channels, in time order), new posts as
// they come (counted while the player is not at the bottom), the input line sending chat text, and each post's action
// handed on to the wall's controller; the challenge bonuses collected in the arena are marked on their posts.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Main.UI.ContextMenu;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Challenge;
using BRITEVEX.Wall.Model.Tournament.Model;
using BRITEVEX.Wall.WallTrade.Model;

namespace BRITEVEX.Wall.Main.Presenter
{
    public class WallMainPopupPresenter : PresenterBase<IWallMainPopup>
    {
        private readonly WallMainPresenterParameters _parameters;
        private readonly List<IWallMessageModel> _messages;
        private readonly DynamicListModel<IWallMessageModel> _dataModel;
        private readonly TableNode _scroll;

        public event Action<string> SendInputedMessage = delegate { };
        public event Action<WallBonusMessageModel> OnCollectBonus = delegate { };
        public event Action<WallTradeRequestModel> OnSendTradeItem = delegate { };
        public event Action<JoinRequestDecision, WallRequestMessageModel> OnJoinRequestAction = delegate { };
        public event Action<WallChallengeMessageModel> OnChallengeAction = delegate { };
        public event Action<WallChallengeBonusMessageModel> OnCollectChallengeBonus = delegate { };
        public event Action<IWallContextMenuContainer> OnItemLongTap = delegate { };
        public event Action OnKeyboardClosedAction = delegate { };
        public event Action<WallTournamentMessageModel> OnTournamentAction = delegate { };

        public WallMainPopupPresenter(PresenterParameters parameters, WallMainPresenterParameters additionalParameters,
            WallMainScrollBuilder scrollBuilder) : base(parameters)
        {
            _parameters = additionalParameters;
            _messages = (additionalParameters.MessageModel ?? new IWallMessageModel[0]).ToList();
            _dataModel = new DynamicListModel<IWallMessageModel>(ActiveTabMessages());
            _scroll = scrollBuilder.Build(_dataModel, View.WallAreaBoundingRectSize, additionalParameters.SkuIconFactory,
                additionalParameters.SkuItemTextProvider,
                model => OnCollectBonus(model),
                (decision, model) => OnJoinRequestAction(decision, model),
                model => OnSendTradeItem(model),
                model => OnChallengeAction(model),
                model => OnCollectChallengeBonus(model),
                container => OnItemLongTap(container),
                model => OnTournamentAction(model));
            View.AddScrollToWallArea(_scroll);
            View.NewMessageBtnHidden = true;

            View.SendMessageBtnClicked += OnSendMessageClicked;
            View.NewMessageBtnClicked += OnNewMessageClicked;
            View.DoneInput += OnDoneInput;
            View.ForceCloseKeyboard += OnDoneInput;
            _parameters.TabStatus.TabChanged += RefreshMessagesView;
        }

        /// <summary>The posts shown: those of the active tab's channels.</summary>
        public IReadOnlyList<IWallMessageModel> ShownMessages => _dataModel.Items;

        public void MessagesReceived(IWallMessageModel[] messages)
        {
            var known = new HashSet<string>(_messages.Select(message => message.MessageId));
            var added = messages.Where(message => known.Add(message.MessageId)).ToArray();
            if (added.Length == 0)
                return;
            _messages.AddRange(added);
            _messages.Sort((a, b) => a.TimestampMs.CompareTo(b.TimestampMs));
            int before = _dataModel.RowsCount;
            RefreshMessagesView();
            int newOnTab = _dataModel.RowsCount - before;
            if (newOnTab > 0 && added.Any(message => !message.UserModel.IsOwn))
            {
                View.NewMessageBtnHidden = false;
                View.UpdateNewMessagesCounter(newOnTab);
            }
        }

        public void UpdateCollectedChallengeBonuses(string[] collectedRewardsIds)
        {
            if (collectedRewardsIds == null)
                return;
            foreach (var bonus in _messages.OfType<WallChallengeBonusMessageModel>()
                         .Where(bonus => collectedRewardsIds.Contains(bonus.RewardId)))
                bonus.RewardCollected(WallCollectBonusRewardState.CollectSuccessful);
            RefreshMessagesView();
        }

        public void RefreshMessagesView()
        {
            _dataModel.Update(ActiveTabMessages());
        }

        public void ScrollDownOnTab(WallTab tab)
        {
            if (_parameters.TabStatus.ActiveTab != tab)
                return;
            View.NewMessageBtnHidden = true;
            View.UpdateNewMessagesCounter(0);
        }

        public void PasteTextFromClipboard()
        {
            string text = View.GetGame.Platform.ClipBoard.GetText();
            if (string.IsNullOrEmpty(text))
                return;
            string input = View.InputText ?? string.Empty;
            int cursor = Math.Max(0, Math.Min(View.CursorPosition, input.Length));
            View.InputText = input.Insert(cursor, text);
            View.CursorPosition = cursor + text.Length;
        }

        private List<IWallMessageModel> ActiveTabMessages()
        {
            if (!_parameters.WallParameters.TabToChannels.TryGetValue(_parameters.TabStatus.ActiveTab, out var channels))
                return _messages.ToList();
            return _messages.Where(message => channels.Contains(message.ChannelName)).ToList();
        }

        private void OnSendMessageClicked()
        {
            string text = View.InputText?.Trim();
            if (string.IsNullOrEmpty(text))
                return;
            View.InputText = string.Empty;
            SendInputedMessage(text);
        }

        private void OnNewMessageClicked()
        {
            ScrollDownOnTab(_parameters.TabStatus.ActiveTab);
        }

        private void OnDoneInput()
        {
            OnKeyboardClosedAction();
        }

        protected override void OnViewDispose()
        {
            View.SendMessageBtnClicked -= OnSendMessageClicked;
            View.NewMessageBtnClicked -= OnNewMessageClicked;
            View.DoneInput -= OnDoneInput;
            View.ForceCloseKeyboard -= OnDoneInput;
            _parameters.TabStatus.TabChanged -= RefreshMessagesView;
        }
    }
}
