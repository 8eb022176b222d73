/*
 * Fills the win line after a spin. It reads the prize and win icon from the interactor, then turns
 * the prize amount into text with a singular/plural text selector chosen by the prize's SKU and
 * icon. It sets the text and icon on the game view and completes. All selectors are built once in
 * the constructor from the view's singular and plural text pairs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common.Utils;
using BRITEVEX.AceMachine.Bootstrap.Factories;
using BRITEVEX.AceMachine.Common.Interactor;
using BRITEVEX.AceMachine.Game.Interactor;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.AceMachine.Common.Utils;
using BRITEVEX.Viper;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using Monosyne.Sprite;
using SF.Common.Model;

namespace BRITEVEX.AceMachine.Game.Presenter
{
  internal class WinLineUpdatePresenter : PresenterBase
  {
    private readonly IAceMachineGameView _gameView;
    private readonly IWinLineUpdateInteractor _interactor;
    /// <summary>
    /// One selector per listed SKU; a prize with any other SKU is shown with the Unknown entry.
    /// </summary>
    private readonly Dictionary<SkuId, IDynamicTextSelector> _winLineTextSelectorsBySkuId;
    /// <summary>
    /// Used instead of the per-SKU entries when the prize image matches the configured gold card or
    /// wolf icon.
    /// </summary>
    private readonly IDynamicTextSelector _goldCardTextSelector;
    private readonly IDynamicTextSelector _wolfTextSelector;
    private readonly IAceMachineConfig _aceMachineConfig;

    public WinLineUpdatePresenter(IAceMachineGameView gameView, IWinLineUpdateInteractor interactor, IDynamicTextSelectorFactory textSelectorFactory,
      IAceMachineConfig aceMachineConfig)
    {
      _gameView = gameView;
      _interactor = interactor;
      _aceMachineConfig = aceMachineConfig;
      _winLineTextSelectorsBySkuId = new Dictionary<SkuId, IDynamicTextSelector>
      {
        {SkuId.Unknown, textSelectorFactory.Create(gameView.SkuIdUnknownSingularFormText, gameView.SkuIdUnknownPluralFormText)},
        {SkuId.SlotoCards, textSelectorFactory.Create(gameView.SkuIdSlotoCardsSingularFormText, gameView.SkuIdSlotoCardsPluralFormText)},
        {SkuId.MiniGame, textSelectorFactory.Create(gameView.SkuIdMiniGameSingularFormText, gameView.SkuIdMiniGamePluralFormText)},
        {SkuId.ExtraPicks, textSelectorFactory.Create(gameView.SkuIdExtraPicksSingularFormText, gameView.SkuIdExtraPicksPluralFormText)},
        {SkuId.Hints, textSelectorFactory.Create(gameView.SkuIdHintsSingularFormText, gameView.SkuIdHintsPluralFormText)},
        {SkuId.SnakesDice, textSelectorFactory.Create(gameView.SkuIdSnakesDiceRollSingularFormText, gameView.SkuIdSnakesDiceRollPluralFormText)},
        {SkuId.DoorsGameTicket, textSelectorFactory.Create(gameView.SkuIdDoorsExtraTicketsSingularFormText, gameView.SkuIdDoorsExtraTicketsPluralFormText)},
        {SkuId.SilverLionMiniGame, textSelectorFactory.Create(gameView.SkuIdSilverLionMiniGameSingularFormText, gameView.SkuIdSilverLionMiniGamePluralFormText)}
      };
      _goldCardTextSelector = textSelectorFactory.Create(gameView.SkuIdGoldCardSingularFormText, gameView.SkuIdGoldCardPluralFormText);
      _wolfTextSelector = textSelectorFactory.Create(gameView.SkuIdWolfTextSingularFormText, gameView.SkuIdWolfTextPluralFormText);
    }

    protected override Task OnInitialize()
    {
      var prize = _interactor.GetPrizeModel();
      var icon = _interactor.GetWinIcon();
      var textLine = GetWinLineString(prize);
      _gameView.SetWinLineTextAndImage(textLine, icon);
      Complete();
      return Task.CompletedTask;
    }

    protected override void OnDispose()
    {
    }

    private string GetWinLineString(PrizeModel prize)
    {
      // An insignificant amount gives an empty string as the win text.
      if (prize.Amount.IsInsignificant())
        return string.Empty;
        
      var id = prize.SkuId;
      // Unknown SKUs fall back to the Unknown entry, so the dictionary lookup in GetTextSelector
      // always finds its key.
      if (!_winLineTextSelectorsBySkuId.ContainsKey(id))
        id = SkuId.Unknown;
      return GetTextSelector(id, prize.ImageName).Resolve(prize.Amount);
    }

    /// <summary>
    /// Icon overrides are checked before the SKU lookup. For the cards SKU, the configured format
    /// is applied to the gold card name and compared, ignoring case, with the prize image name;
    /// e.g. a format "win_{0}" and the name "gold" give "win_gold". The wolf name is compared
    /// directly, with no format.
    /// </summary>
    private IDynamicTextSelector GetTextSelector(SkuId skuId, string iconId)
    {
      if (skuId == SkuId.SlotoCards)
      {
        var goldCardIcon = string.Format(_aceMachineConfig.WinIconAssetNameFormat, _aceMachineConfig.GoldCardIconName);
        if (goldCardIcon.EqualIgnoringCase(iconId))
          return _goldCardTextSelector;
      }
      
      if (skuId == SkuId.SilverLionMiniGame)
        if (_aceMachineConfig.WolfMinigameIconName.EqualIgnoringCase(iconId))
          return _wolfTextSelector;
      return _winLineTextSelectorsBySkuId[skuId];
    }
  }
}
