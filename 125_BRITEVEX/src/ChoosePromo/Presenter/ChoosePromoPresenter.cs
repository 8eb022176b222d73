/*
 * Runs the choose-promo poll popup. It loads poll data through the interactor, checks the config,
 * the voted flag and the background, and then fills the choices view and shows it modally. A
 * ChoosePromoFlowInterruptedException thrown anywhere in that chain is caught and ends the
 * presenter with the result it carries. View events drive the selection limit, the arrow and
 * scroll state, and the submit, Lucy-choice, skip and info paths. A successful submit runs a
 * CelebrationPresenter child before completing with Submitted, and cancelling the context token
 * completes with Skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.ChoosePromo.API.Dto;
using BRITEVEX.ChoosePromo.Interactors;
using BRITEVEX.ChoosePromo.Model;
using BRITEVEX.ChoosePromo.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Viper;
using XLog;
using static System.Math;
using Core;

namespace BRITEVEX.ChoosePromo.Presenter
{
    public class ChoosePromoPresenter : PresenterBase<ChoosePromoResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ChoosePromoPresenter));

        private readonly IChoosePromoInteractor _choosePromoInteractor;
        private readonly IChoosePromoView _choosePromoView;
        private readonly IChoosePromoBackgroundView _choosePromoBackgroundView;
        private readonly IViewContext _viewContext;
        private readonly IChoosePromoContext _choosePromoContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Holds the info child presenter from the latest info click; each click replaces the
        /// reference.
        /// </summary>
        private PollVariantInfoPresenter _infoPresenter;

        public ChoosePromoPresenter(
            IChoosePromoInteractor choosePromoInteractor,
            IChoosePromoView choosePromoView,
            IChoosePromoBackgroundView choosePromoBackgroundView,
            IViewContext viewContext,
            IChoosePromoContext choosePromoContext,
            GenericCommandProxy commandProxy,
            IEventBusPublisher  eventBusPublisher)
        {
            _choosePromoInteractor = choosePromoInteractor;
            _choosePromoView = choosePromoView;
            _choosePromoBackgroundView = choosePromoBackgroundView;
            _viewContext = viewContext;
            _choosePromoContext = choosePromoContext;
            _eventBusPublisher = eventBusPublisher;
            _commandProxy = commandProxy;
            
            // Registered in the constructor, so cancelling the context token at any point after
            // construction ends the flow as Skipped.
            choosePromoContext.Token.Register(() => { Complete(ChoosePromoResult.Skipped);});
        }

        protected override Task OnInitialize()
        {
            // OK stays off until the selection reaches the poll limit, and the Lucy button starts
            // on because nothing is checked yet.
            _choosePromoView.OkBtnEnabled = false;
            _choosePromoView.LucyBtnEnabled = true;
            _choosePromoView.LeftArrowEnabled = false;
            
            _choosePromoView.OnItemChecked += OnItemChecked;
            _choosePromoView.Scrolled += OnScroll;
            _choosePromoView.RightClicked += OnRightClicked;
            _choosePromoView.LeftClicked += OnLeftClicked;
            _choosePromoView.OkClicked += OnPollChoicesSubmitted;
            _choosePromoView.LucyChoiceClicked += OnPollLucyChoiceSubmited;
            _choosePromoView.ShowInfoClicked += OnShowInfoClicked;

            _choosePromoView.OnViewClosed += OnPopupClosed;

            // The load result is a bool that goes to ValidateConfig, and the bool from
            // LoadBackground goes to ShowPopup. Each step runs on Scheduler and is bound to
            // DisposeToken, and a flow exception from any step is routed to CloseChoosePromo.
            return Observable
                .FromAsync(() => _choosePromoInteractor.Load())
                .Then(ValidateConfig, DisposeToken, Scheduler)
                .Then( _ => LoadBackground(), DisposeToken, Scheduler)
                .Then(ShowPopup, DisposeToken, Scheduler)
                .Catch<Unit, ChoosePromoFlowInterruptedException>(CloseChoosePromo, DisposeToken, Scheduler);
        }

        protected override void OnDispose()
        {
            // Removes exactly the handlers attached in OnInitialize, so the view keeps no
            // callbacks into this presenter after disposal.
            _choosePromoView.OnItemChecked -= OnItemChecked;
            _choosePromoView.Scrolled -= OnScroll;
            _choosePromoView.RightClicked -= OnRightClicked;
            _choosePromoView.LeftClicked -= OnLeftClicked;
            _choosePromoView.OkClicked -= OnPollChoicesSubmitted;
            _choosePromoView.LucyChoiceClicked -= OnPollLucyChoiceSubmited;
            _choosePromoView.ShowInfoClicked -= OnShowInfoClicked;
            _choosePromoView.OnViewClosed -= OnPopupClosed;
        }

        

        private void OnScroll(Vector2D offset)
        {
            // Any scroll hides the more-promotions hint. The left arrow is on past offset zero,
            // and the right arrow is on until the offset reaches content width minus viewport
            // width. For example, with content 1000 and viewport 600 the right arrow is on below
            // offset 400.
            _choosePromoView.MorePromotionsActive = false;
            _choosePromoView.LeftArrowEnabled = offset.X > 0;
            _choosePromoView.RightArrowEnabled = offset.X < _choosePromoView.ContentSize.Width - _choosePromoView.ViewPortSize.Width;
        }

        /// <summary>
        /// Enforces the poll's choicesLimit. Unchecking always clears the item. With a limit of 1,
        /// a new check moves the single selection off the previous pick. With a larger limit, a
        /// check is taken only while fewer than the limit are checked, so with limit 3 and three
        /// checked a fourth check leaves the model unchecked.
        /// </summary>
        private void OnItemChecked(ChoiceVariantModel itemModel, bool isChecked)
        {
            var maxSelectedCount = _choosePromoInteractor.Polls.choicesLimit;

            if (!isChecked)
            {
                itemModel.Checked = false;
            }
            else if (maxSelectedCount == 1)
            {
                var oldSelected = _choosePromoView.SelectedChoices.FirstOrDefault(x => x.Checked);

                if (oldSelected != null && oldSelected != itemModel)
                {
                    oldSelected.Checked = false;
                }
                itemModel.Checked = true;
            }
            else if (_choosePromoView.SelectedChoices.Count(m=>m.Checked) < maxSelectedCount)
            {
                itemModel.Checked = true;
            }

            // Recounts after the change. OK is enabled only at exactly the limit and Lucy only at
            // zero, so both are on together only when the limit is zero.
            var selectedCount = _choosePromoView.SelectedChoices.Count(m=>m.Checked);
            _choosePromoView.OkBtnEnabled = selectedCount == maxSelectedCount;
            _choosePromoView.LucyBtnEnabled = selectedCount == 0;
        }

        private void OnLeftClicked()
        {
            // Steps back to the column boundary left of the current offset, clamped at 0. For
            // example, with column width 200, offset 450 gives ceil(2.25)-1 = 2 and scrolls to
            // 400, while offset exactly 400 gives ceil(2)-1 = 1 and scrolls to 200.
            var startIndex = Max((int) Ceiling(_choosePromoView.ContentOffset.X / _choosePromoView.DefaultColumnWidth) - 1, 0);
            var offset = new Vector2D(startIndex*_choosePromoView.DefaultColumnWidth, _choosePromoView.ContentOffset.Y);
            
            _choosePromoView.ScrollTo(offset);
            // startIndex is the number of columns left of the new offset, so zero disables the
            // left arrow.
            UpdateArrows(startIndex);
        }

        private void OnRightClicked()
        {
            // endIndex counts columns up to one past the viewport's right edge, capped at the
            // choice count. The scroll then lines that column's right edge up with the viewport's
            // right edge. For example, with width 200, viewport 600, offset 0 and 5 choices, this
            // gives min(3+1, 5) = 4 and an offset of 4*200-600 = 200.
            var endIndex =
                Min((int)((_choosePromoView.ContentOffset.X + _choosePromoView.ViewPortSize.Width) / _choosePromoView.DefaultColumnWidth) + 1,
                    _choosePromoInteractor.AviableChoices.Count());
            var offset = new Vector2D(endIndex*_choosePromoView.DefaultColumnWidth - _choosePromoView.ViewPortSize.Width,
                                      _choosePromoView.ContentOffset.Y);
            _choosePromoView.MorePromotionsActive = false;
            _choosePromoView.ScrollTo(offset);
            UpdateArrows(endIndex);
        }

        /// <summary>
        /// itemsNum is a column count at one edge of the viewport: zero means the start and the
        /// full choice count means the end, and each of these disables its arrow.
        /// </summary>
        private void UpdateArrows(int itemsNum)
        {
            _choosePromoView.LeftArrowEnabled = itemsNum != 0;
            _choosePromoView.RightArrowEnabled = itemsNum != _choosePromoInteractor.AviableChoices.Count();
        }

        /// <summary>
        /// Turns a caught flow exception into the presenter's result, and returns a completed Unit
        /// so the caught chain itself ends normally.
        /// </summary>
        private Task<Unit> CloseChoosePromo(ChoosePromoFlowInterruptedException ex)
        {
            Complete(ex.Result);
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// A false load result stops the flow with LoadError before any background or view work
        /// starts.
        /// </summary>
        private static Task ValidateConfig(bool configLoaded)
        {
            if (!configLoaded)
            {
                throw new ChoosePromoFlowInterruptedException(ChoosePromoResult.LoadError, "Config hasn't been loaded");
            }

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Both checks end the flow with LoadError, the voted flag first. Otherwise the bool from
        /// SetBackground becomes ShowPopup's input.
        /// </summary>
        private Task<bool> LoadBackground()
        {
            if (_choosePromoInteractor.Polls.hasVoted)
            {
                throw new ChoosePromoFlowInterruptedException(ChoosePromoResult.LoadError, "User has already voted");
            }
            
            if (!_choosePromoInteractor.BackgroundResourceInfo.IsValid)
            {
                throw new ChoosePromoFlowInterruptedException(ChoosePromoResult.LoadError, "Background is not valid");
            }

            return _choosePromoBackgroundView.SetBackground(_choosePromoInteractor.BackgroundResourceInfo);
        }

        private Task<Unit> ShowPopup(bool bgReady)
        {
            if (!bgReady)
            {
                throw new ChoosePromoFlowInterruptedException(ChoosePromoResult.LoadError, "Background isn't ready");
            }

            var models = _choosePromoInteractor.AviableChoices.ToArray();
            var pollResponseDto = _choosePromoInteractor.Polls;
            _choosePromoView.SetChoices( models, pollResponseDto.hasDefaultChoices );
            // When the viewport is wider than all the columns there is nothing to scroll, so the
            // hint and both arrows are hidden and the bounding rect shrinks to the content size.
            if ( _choosePromoView.ViewPortSize.Width > _choosePromoView.ContentSize.Width)
            {
                _choosePromoView.MorePromotionsHidden = true;
                _choosePromoView.LeftArrowHidden = true;
                _choosePromoView.RightArrowHidden = true;
                _choosePromoView.UpdateBoundingRect(_choosePromoView.ContentSize);
            }
            else
            {
                // Otherwise the hint shows only when fewer columns fit than there are choices. For
                // example, a viewport of 600 with columns of 200 fits 3, so 4 choices turn the
                // hint on.
                _choosePromoView.MorePromotionsActive = _choosePromoView.ViewPortSize.Width / _choosePromoView.DefaultColumnWidth < models.Count();
            }

            _choosePromoView.ShowChoices(pollResponseDto.hasDefaultChoices);
            _viewContext.ShowModal(_choosePromoView, DisposeToken);
            return Task.FromResult(Unit.Nothing);
        }


        private void OnPopupClosed()
        {
            // The view is closed at once, and Skipped is set only after the interactor's skip
            // submit finishes.
            Observable
                .FromAsync(() => _choosePromoInteractor.SubmitSkip())
                .Then((_) => Complete(ChoosePromoResult.Skipped), DisposeToken, Scheduler);
            _choosePromoView.DoClose(Unit.Nothing);
        }

        private void OnPollChoicesSubmitted()
        {
            var pollId = _choosePromoInteractor.Polls.id;
            // Sends the view's SelectedChoices with the context's source trigger. The view closes
            // immediately while the submit and OnSubmit run later.
            SubmitChoice(pollId, _choosePromoView.SelectedChoices, _choosePromoContext.Param.SourceTrigger)
                .Then(OnSubmit, DisposeToken, Scheduler);
             _choosePromoView.DoClose(Unit.Nothing);
        }

        private void OnPollLucyChoiceSubmited()
        {
            var pollId = _choosePromoInteractor.Polls.id;
            // The Lucy path submits an empty choice list with the None source trigger instead of
            // the context's trigger.
            SubmitChoice(pollId, new ChoiceVariantModel[0], ChoosePromoSourceTrigger.None)
                .Then(OnSubmit, DisposeToken, Scheduler);
            _choosePromoView.DoClose(Unit.Nothing);
        }

        /// <summary>
        /// A false submit result first opens the contact-support popup, and the returned task still
        /// yields the submit outcome.
        /// </summary>
        private Task<bool> SubmitChoice(string pollId, IEnumerable<ChoiceVariantModel> variants, ChoosePromoSourceTrigger sourceTrigger)
        {
            return Observable
                .FromAsync(()=>  _choosePromoInteractor.SubmitChoice(pollId, variants, sourceTrigger))
                .Then(CheckSubmitResult, DisposeToken, Scheduler);
        }

        private void OnSubmit(bool success)
        {
            if (success)
            {
                // Submitted is set only after the celebration child completes, while a failed
                // submit ends as Skipped with no celebration.
                AddChild<CelebrationPresenter>()
                    .Observe()
                    .Then(()=> Complete(ChoosePromoResult.Submitted), DisposeToken, Scheduler);
            }
            else
            {
                Complete(ChoosePromoResult.Skipped);
            }
        }

        private Task<bool> CheckSubmitResult(bool isSubmitted)
        {
            if (!isSubmitted)
            {
                // Runs the ServicePopups ContactSupport command with the view context, then maps
                // its completion to false so OnSubmit takes the failure branch.
                return _commandProxy.Execute("ServicePopups", "ContactSupport", new ContactSupportBusCommandParams(_viewContext))
                    .Select(() => false, DisposeToken, Scheduler);
            }

            return Task.FromResult(true);
        }

        private void OnShowInfoClicked(ChoiceVariantModel choice)
        {
            // AddChild takes no arguments here, so the chosen variant reaches the info child only
            // through the interactor, and it is stored there before the child is created.
            _choosePromoInteractor.SelectInfoVariant(choice);
            _infoPresenter = AddChild<PollVariantInfoPresenter>();
        }
    }
}
