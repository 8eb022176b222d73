/*
 * Chooses and starts one coin animation after a spin. It resets the view, builds one candidate
 * animation per win line from that line's reel icons, and plays the largest candidate, or None
 * when there are no win lines. Auto spins use a separate view method. Each candidate depends on
 * whether the line's icons all match, with wild icons counting as matches, and on which configured
 * coin icon they match. The presenter completes right after starting the animation and does not
 * wait for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Game.Interactor;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Game.Presenter
{
    internal class TrophyMachineAnimationPresenter : PresenterBase
    {
        readonly IMachineConfig _config;
        readonly IMachineAnimationInteractor _interactor;
        readonly ITrophyMachineAnimationView _view;
        readonly bool _autoSpin;

        public TrophyMachineAnimationPresenter(IMachineAnimationInteractor interactor, ITrophyMachineAnimationView view, IMachineConfig config,
                TrophyMachineAnimationPresenterParams parameters)
        {
            _interactor = interactor;
            _view = view;
            _config = config;
            _autoSpin = parameters != null && parameters.AutoSpin;
        }

        protected override Task OnInitialize()
        {
            _view.ResetAnimations();
            
            var winLineModels = _interactor.GetWinLineModels();
            var prizeModels = _interactor.GetWin();

            var coinsAnimationsToApply = new List<CoinsAnimation>();
            if (!winLineModels.IsNullOrEmpty())
            {
                foreach (var winLineModel in winLineModels)
                {
                    coinsAnimationsToApply.Add(ChooseCoinsAnimation(prizeModels, winLineModel.ReelResultModels));
                }
            }
            // Max compares the enum's underlying values, so the value order of CoinsAnimation
            // decides which line's animation is played.
            var animationResult = coinsAnimationsToApply.Count > 0 ? coinsAnimationsToApply.Max() : CoinsAnimation.None;
            
            if (_autoSpin)
            {
                _view.StartAutoSpinCoinsAnimation(animationResult);
            }
            else
            {
                _view.StartCoinsAnimation(animationResult);
            }
            
            Complete();
            
            return Task.CompletedTask;
        }

        protected override void OnDispose() { }

        CoinsAnimation ChooseCoinsAnimation(IReadOnlyList<PrizeModel> prizes, IReadOnlyList<ReelResultModel> reelResult)
        {
            var animation = CoinsAnimation.None;
            
            // No animation is chosen for an empty line, for null prizes, or when every prize has a
            // non-zero SkuId. At least one prize with SkuId 0 is needed, and this prize check
            // covers all prizes, not just this line's.
            if(reelResult.IsNullOrEmpty() || prizes == null || prizes.All(model => model.SkuId != 0))
                return animation;                        
          
            // A line whose icons differ gets SmallSingle. A matching line whose icon is none of
            // the three coin icons stays None.
            if (!AllEqualOrWild(reelResult))
            {
                animation = CoinsAnimation.SmallSingle;
            }
            else if(AllEqualToOrWild(reelResult, _config.SmallCoinIconName))
            {
                animation =  CoinsAnimation.Small;                          
            }                    
            else if(AllEqualToOrWild(reelResult, _config.MediumCoinIconName))
            {
                animation =  CoinsAnimation.Big;
            }
            else if(AllEqualToOrWild(reelResult, _config.BigCoinIconName))
            {                
                animation = CoinsAnimation.Huge;
            }
            
            return animation;
        }

        bool AllEqualOrWild(IReadOnlyList<ReelResultModel> reelResult)
        {
            // The first non-wild icon is the reference. A line made only of wilds has no reference
            // and counts as not matching, so it gets SmallSingle.
            var itemToCompare = reelResult.FirstOrDefault(model => !model.IconId.Equals(_config.WildIconName));
            if (itemToCompare == null)
            {
                return false;
            }
            return reelResult.All(model => model.IconId.Equals(itemToCompare.IconId) || model.IconId.Equals(_config.WildIconName));
        }

        bool AllEqualToOrWild(IReadOnlyList<ReelResultModel> reelResult, string item)
        {
            return reelResult.All(model => model.IconId.Equals(item) || model.IconId.Equals(_config.WildIconName));
        }
    }
}
