using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.SicBo.Model;

namespace BRITEVEX.SicBo.UI
{
    /// <summary>
    /// The sic bo table over its scene, in its plainest form: the player's chips and their value, a bet area per rule of
    /// the game's configuration ("bet_{rule}": a tap bets one chip on it), the play button ("btn_play": the bets go to
    /// PlaySicBo, one rule id a chip), the dice and the round's win after each play ("txt_dice_{n}", "txt_win"), the info
    /// panel ("info", closed by "btn_info_close") and the close button ("btn_close": OnCloseSicBo, the win is then
    /// credited). In popup mode the scene is shown in PopupHolder.
    /// </summary>
    public class SicBoView : IDisposable
    {
        private readonly ContainerNode _canvas;
        private readonly List<string> _bets = new List<string>();
        private readonly Dictionary<ButtonNode, Action> _betButtons = new Dictionary<ButtonNode, Action>();
        private ChipsDtoModel _chips = new ChipsDtoModel();
        private SicBoInfoModel _sicBo = new SicBoInfoModel();
        private SicBoConfigModel _config = new SicBoConfigModel();
        private bool _isOwnerResource;
        private bool _isAutoShow;
        private ButtonNode _playButton;
        private ButtonNode _closeButton;
        private ButtonNode _infoCloseButton;

        public SicBoView(ContainerNode canvas)
        {
            _canvas = canvas;
        }

        public event Action<string[]> PlaySicBo;
        public event Action OnCloseSicBo;
        public event Action OnCloseSicBoDispatch;
        public event Action OnAdditionalChipsShowed;

        public ControlNode Resource { get; private set; }

        public ContainerNode PopupHolder { get; private set; }

        /// <summary>What the rounds played since the bonus opened have won.</summary>
        public double AccumulatedWin { get; private set; }

        /// <summary>An embedded view (not popup mode) shows on the canvas; a view that owns its scene disposes it.</summary>
        public void Init(ControlNode resource, bool isEmbedded, bool isOwnerResource)
        {
            Resource = resource;
            _isOwnerResource = isOwnerResource;
            PopupHolder = new ContainerNode(resource.Game) { Id = "sicBo_popup_holder" };
            PopupHolder.Initialize();
            if (isEmbedded && resource.Parent == null)
                _canvas?.AddChild(resource);
            _playButton = resource.FindById<ButtonNode>("btn_play");
            _closeButton = resource.FindById<ButtonNode>("btn_close");
            _infoCloseButton = resource.FindById<ButtonNode>("btn_info_close");
        }

        public void SetChipsData(ChipsDtoModel chips)
        {
            _chips = chips;
            ShowChips();
        }

        public void InitSicBoByConfig(SicBoConfigModel config)
        {
            _config = config;
            UnbindBets();
            foreach (var rule in _config.Rules)
            {
                var button = Resource.FindById<ButtonNode>("bet_" + rule);
                Action bet = () => Bet(rule);
                button.Clicked += bet;
                _betButtons[button] = bet;
            }
        }

        public void SetData(SicBoInfoModel sicBo)
        {
            _sicBo = sicBo;
            ShowChips();
        }

        public void Start()
        {
            _playButton.Clicked += Play;
            _closeButton.Clicked += Close;
            _infoCloseButton.Clicked += CloseInfo;
        }

        /// <summary>A new game: no bets and nothing won yet.</summary>
        public void OpenBonus(SicBoBonusInfoModel bonusInfo, bool showAppearing)
        {
            _bets.Clear();
            AccumulatedWin = 0;
            Resource.Visible = true;
            SetText("txt_win", "0");
            ShowChips();
        }

        public Task ShowResult(SicBoResultModel result)
        {
            for (var i = 0; i < result.Dice.Length; i++)
                SetText("txt_dice_" + i, result.Dice[i].ToString(CultureInfo.InvariantCulture));
            AccumulatedWin += result.TotalWin;
            SetText("txt_win", AccumulatedWin.ToString(CultureInfo.InvariantCulture));
            return Task.CompletedTask;
        }

        public void ShowInfo() => Info.Visible = true;

        public void CloseInfo()
        {
            Info.Visible = false;
            if (!_isAutoShow)
                return;
            _isAutoShow = false;
            OnCloseSicBoDispatch?.Invoke();
        }

        /// <summary>The info panel shown by itself (the chips won since the last look); its close ends the auto-show.</summary>
        public void AutoShowInfo()
        {
            _isAutoShow = true;
            ShowInfo();
        }

        public void OpenBonusWithAdditionalChips()
        {
            ShowChips();
            OnAdditionalChipsShowed?.Invoke();
        }

        /// <summary>The plain view plays no character animation, so there is none to stop.</summary>
        public void StopCharacterAnim()
        {
        }

        public void Dispose()
        {
            UnbindBets();
            if (_playButton != null)
            {
                _playButton.Clicked -= Play;
                _closeButton.Clicked -= Close;
                _infoCloseButton.Clicked -= CloseInfo;
            }
            if (_isOwnerResource && Resource != null)
            {
                Resource.Parent?.RemoveChild(Resource);
                Resource.Dispose();
            }
        }

        private ControlNode Info => Resource.FindById<ControlNode>("info");

        private void Bet(string rule) => _bets.Add(rule);

        private void Play()
        {
            if (_bets.Count == 0)
                return;
            var bets = _bets.ToArray();
            _bets.Clear();
            PlaySicBo?.Invoke(bets);
        }

        private void Close() => OnCloseSicBo?.Invoke();

        private void ShowChips()
        {
            if (Resource == null)
                return;
            SetText("txt_chips", _chips.TotalNumberOfChips.ToString(CultureInfo.InvariantCulture));
            SetText("txt_chips_value", _sicBo.ChipsValue.ToString(CultureInfo.InvariantCulture));
        }

        private void SetText(string id, string text) => Resource.FindById<BitmapTextNode>(id).Text = text;

        private void UnbindBets()
        {
            foreach (var pair in _betButtons)
                pair.Key.Clicked -= pair.Value;
            _betButtons.Clear();
        }
    }
}
