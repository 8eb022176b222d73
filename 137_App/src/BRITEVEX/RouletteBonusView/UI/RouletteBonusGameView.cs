// The roulette casino bonus' view: no file holds it; written from 125/RouletteBonusView's controller (the members it
// calls) and the casino bonus' models (the values it shows). Its node names are guessed: the table ("table", whose
// buttons are the bet spots, each named by its bet), the play and close buttons, the chips, multiplier, chips' value,
// win and additional chips texts, the info panel ("info", with its rules text and close button) and the character.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.CasinoBonusBL.Model.API;
using BRITEVEX.Chips.Api.Model;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.RouletteBonusView.UI
{
    /// <summary>
    /// The roulette table over the bonus' scene: a tap on a bet spot puts one chip on it, play sends the bets
    /// ("spot:chips"), a result shows the win and adds it to the win the close credits. In a machine the scene is shown
    /// on the canvas; otherwise the controller shows it in a popup through PopupHolder.
    /// </summary>
    public class RouletteBonusGameView : IDisposable
    {
        private readonly ContainerNode _canvas;
        private readonly Dictionary<string, int> _bets = new Dictionary<string, int>();
        private readonly List<Action> _unhooks = new List<Action>();
        private ChipsDtoModel _chips;
        private bool _inSlot;
        private bool _autoShown;

        private ControlNode _info;
        private ControlNode _character;
        private BitmapTextNode _chipsText;
        private BitmapTextNode _multiplierText;
        private BitmapTextNode _chipsValueText;
        private BitmapTextNode _winText;
        private BitmapTextNode _rulesText;
        private BitmapTextNode _additionalChipsText;

        public RouletteBonusGameView(ContainerNode canvas)
        {
            _canvas = canvas;
        }

        public event Action<string[]> PlayCasinoBonus;
        public event Action OnCloseCasinoBonus;
        public event Action OnCloseCasinoBonusInfoPanel;
        public event Action OnCloseCasinoBonusDispatch;
        public event Action OnAdditionalChipsShowed;

        public ControlNode Resource { get; private set; }

        public ContainerNode PopupHolder { get; private set; }

        /// <summary>The wins of the plays shown so far.</summary>
        public double AccumulatedWin { get; private set; }

        public void Init(ControlNode resource, bool inSlot)
        {
            Resource = resource;
            _inSlot = inSlot;
            PopupHolder = new ContainerNode(resource.Game, 0);

            foreach (var spot in resource.FindById<ControlNode>("table").Children.OfType<AbstractButtonNode>())
            {
                var bet = spot.Id;
                Hook(spot, () => PlaceChip(bet));
            }
            Hook(resource.FindById<ButtonNode>("btn_play"), Play);
            Hook(resource.FindById<ButtonNode>("btn_close"), () => OnCloseCasinoBonus?.Invoke());
            _info = resource.FindById<ControlNode>("info");
            Hook(_info.FindById<ButtonNode>("btn_info_close"), CloseInfo);
            _rulesText = _info.FindById<BitmapTextNode>("txt_rules");
            _character = resource.FindById<ControlNode>("character");
            _chipsText = resource.FindById<BitmapTextNode>("txt_chips");
            _multiplierText = resource.FindById<BitmapTextNode>("txt_multiplier");
            _chipsValueText = resource.FindById<BitmapTextNode>("txt_chips_value");
            _winText = resource.FindById<BitmapTextNode>("txt_win");
            _additionalChipsText = resource.FindById<BitmapTextNode>("txt_additional_chips");
            _info.Hidden = true;

            if (_inSlot)
            {
                _canvas.AddChild(resource);
            }
        }

        public void SetChipsData(ChipsDtoModel chips)
        {
            _chips = chips;
            ShowChips();
        }

        public void InitCasinoBonusByConfig(CasinoBonusBLConfigModel config)
        {
            _rulesText.Text = config.Rules?.ToString();
        }

        public void SetData(CasinoBonusBLInfoModel info)
        {
            _multiplierText.Text = "x" + info.Multiplier;
            _chipsValueText.Text = info.ChipsValue.ToString();
        }

        public void Start()
        {
            _character.StateMachine.SendEvent("idle");
        }

        public void StopCharacterAnim()
        {
            _character.StateMachine.Restart();
        }

        /// <summary>Opens the bonus game: the table with no bets and no win, the info panel closed.</summary>
        public void OpenBonus(CasinoBonusBLBonusInfoModel bonusInfo, bool showAppearing)
        {
            _bets.Clear();
            _winText.Text = string.Empty;
            _info.Hidden = true;
            if (showAppearing)
            {
                Resource.StateMachine.SendEvent("appear");
            }
        }

        public void ShowInfo()
        {
            _autoShown = false;
            _info.Hidden = false;
        }

        /// <summary>The info shown by itself (after a spin won chips); its close ends that showing.</summary>
        public void AutoShowInfo()
        {
            _autoShown = true;
            _info.Hidden = false;
        }

        public void CloseInfo()
        {
            if (_info.Hidden)
            {
                return;
            }
            _info.Hidden = true;
            if (_autoShown)
            {
                OnCloseCasinoBonusDispatch?.Invoke();
            }
            else
            {
                OnCloseCasinoBonusInfoPanel?.Invoke();
            }
        }

        /// <summary>Shows the chips won on top of the player's chips, then hands on.</summary>
        public void OpenBonusWithAdditionalChips()
        {
            _additionalChipsText.Text = "+" + _chips.AdditionalChips;
            ShowChips();
            OnAdditionalChipsShowed?.Invoke();
        }

        /// <summary>The bets are played: the table is cleared, the win shown and added to the accumulated win.</summary>
        public Task ShowResult(CasinoBonusBLResultModel result)
        {
            _bets.Clear();
            AccumulatedWin += result.TotalWin;
            _winText.Text = result.TotalWin.ToString();
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            _unhooks.ForEach(unhook => unhook());
            _unhooks.Clear();
            if (_inSlot)
            {
                _canvas.RemoveChild(Resource);
            }
            PopupHolder?.Dispose();
        }

        private void PlaceChip(string bet)
        {
            _bets[bet] = _bets.TryGetValue(bet, out var chips) ? chips + 1 : 1;
        }

        private void Play()
        {
            if (_bets.Count == 0)
            {
                return;
            }
            PlayCasinoBonus?.Invoke(_bets.Select(bet => bet.Key + ":" + bet.Value).ToArray());
        }

        private void ShowChips()
        {
            _chipsText.Text = _chips.TotalNumberOfChips.ToString();
        }

        private void Hook(AbstractButtonNode button, Action clicked)
        {
            button.Clicked += clicked;
            _unhooks.Add(() => button.Clicked -= clicked);
        }
    }
}
