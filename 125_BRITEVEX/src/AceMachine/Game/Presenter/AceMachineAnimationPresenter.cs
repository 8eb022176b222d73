/*
 * Picks and starts the machine and coin animations for the last spin. On initialization it resets
 * the view, reads reel results and prizes through the interactor, and chooses a machine animation
 * from how the reel icons match the configured jackpot, wild and coin icon names. It then chooses
 * a coin animation from the prizes and reels, played in its auto-spin form when the parameters ask
 * for it. Both choices share two matching helpers, where a wild icon matches any icon.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.AceMachine.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.AceMachine.Game.Interactor;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.Viper;
using Core.Utils;

namespace BRITEVEX.AceMachine.Game.Presenter
{
  internal class AceMachineAnimationPresenter : PresenterBase
  {
    private readonly IAceMachineConfig _config;
    private readonly IAceMachineAnimationInteractor _interactor;
    private readonly IAceMachineAnimationView _view;
    private readonly bool _autoSpin;
    
    public AceMachineAnimationPresenter(IAceMachineAnimationInteractor interactor, IAceMachineAnimationView view, IAceMachineConfig config,
      AceMachineAnimationPresenterParams parameters)
    {
      _interactor = interactor;
      _view = view;
      _config = config;
      // Null parameters mean the normal, non-auto-spin coin animation.
      _autoSpin = parameters != null && parameters.AutoSpin;
    }
    
    protected override Task OnInitialize()
    {
      _view.ResetAnimations();
      var reelResult = _interactor.GetReelResult();
      var prizes = _interactor.GetWin();
      var animation = ChooseMachineAnimation(reelResult);
      _view.StartMachineAnimation(animation);
      var coinAnimation = ChooseCoinsAnimation(prizes, reelResult);
      if (_autoSpin)
        _view.StartAutoSpinCoinsAnimation(coinAnimation);
      else
        _view.StartCoinsAnimation(coinAnimation);
      Complete();
      return TaskUtils.CompletedTask;
    }
    
    protected override void OnDispose()
    {
    }
    
    /// <summary>
    /// Checks run from strongest to weakest, and the first hit wins. Example: reels {wild, X,
    /// wild}, with X not the jackpot icon, fail the HugeWin check, pass AllEqualOrWild and give
    /// BigWin. Reels {X, Y, coin}, with X and Y different non-wild icons, fail both and give
    /// MediumWin.
    /// </summary>
    private AceMachineAnimation ChooseMachineAnimation(IReadOnlyList<ReelResultModel> reelResult)
    {
      if (reelResult == null)
        return AceMachineAnimation.Idle;
      if (reelResult.All(model => model.IconId.Equals(_config.JackpotIconName) || model.IconId.Equals(_config.WildIconName)))
        return AceMachineAnimation.HugeWin;
      if (AllEqualOrWild(reelResult))
        return AceMachineAnimation.BigWin;
      if (reelResult.Any(model => _config.CoinIcons.Contains(model.IconId)))
        return AceMachineAnimation.MediumWin;
      return AceMachineAnimation.SmallWin;
    }

    private CoinsAnimation ChooseCoinsAnimation(IReadOnlyList<PrizeModel> prizes, IReadOnlyList<ReelResultModel> reelResult)
    {
      // No coin animation when every prize has a non-zero SkuId, which includes an empty prize
      // list.
      if (reelResult == null || prizes == null || prizes.All(model => model.SkuId != 0)) 
        return CoinsAnimation.None;
      // A mismatched line still gets the small single coin animation.
      if (!AllEqualOrWild(reelResult))
        return CoinsAnimation.SmallSingle;
      if (AllEqualToOrWild(reelResult, _config.SmallCoinIconName))
        return CoinsAnimation.Small;
      if (AllEqualToOrWild(reelResult, _config.BigCoinIconName))
        return CoinsAnimation.Big;
      if (AllEqualToOrWild(reelResult, _config.JackpotIconName))
        return CoinsAnimation.Huge;
      return CoinsAnimation.None;
    }
    
    private bool AllEqualOrWild(IReadOnlyList<ReelResultModel> reelResult)
    {
      // The all-wild case is handled first so that First below always finds a non-wild icon; an
      // empty list also returns true here.
      if (reelResult.All(model => model.IconId.Equals(_config.WildIconName)))
        return true;
      var itemToCompare = reelResult.First(model => !model.IconId.Equals(_config.WildIconName));
      return reelResult.All(model => model.IconId.Equals(itemToCompare.IconId) || model.IconId.Equals(_config.WildIconName));
    }

    private bool AllEqualToOrWild(IReadOnlyList<ReelResultModel> reelResult, string item)
    {
      return reelResult.All(model => model.IconId.Equals(item) || model.IconId.Equals(_config.WildIconName));
    }
  }
}
