/*
 * Shows a resource node as a modal popup and reports how it was closed. OnExec checks the
 * condition and wraps the resolved node in a fresh ContainerNode inside a ConfigPopup. It can
 * preset the share checkbox from user settings, and it records the node in the shared
 * AnimationRepository.PopupCollection. ShowModal then locks the view context, waits for the popup
 * result and hands it to EndOpenArtExec, which splits into a normal close and the IsCancel path.
 * InitExt must be called before the exec runs, because ShowModal reads the view context it sets.
 */
using System;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using EventBus;
using EventBus.Extensions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using SF.Common.Settings;
using SF.Common.Settings.Contracts;
using SF.Common.UI;
using BRITEVEX;
using BRITEVEX.CommonViews.ContentViews.Others;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.CommonViews.Contracts.Others;
using BRITEVEX.Machines.SlotEngine.Managers;
using BRITEVEX.Machines.SlotEngine.Properties;
using Core;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class OpenArtExec : BaseExec
    {
        /// <summary>
        /// Event name published on the "ConfigEvents" topic when the constructor gets no usable
        /// event name.
        /// </summary>
        public const string DefaultEventName = "FinishFSAnims";

        private readonly string _condition;
        private readonly string _resId;
        private IViewContext _viewContext;
        private readonly IEventBusService _eventBus;
        private IDisposable _eventBusSub;
        private readonly IUserSettingsProvider _machinePopupSharingSettings;
        private readonly AnimationRepository _animationRepository;
        private readonly bool _isShare;
        private readonly bool _isBackToLobby;
        private readonly string _eventName;
        private readonly string _onCancel;
        private readonly bool _ignoreEsc;
        private bool _isBackToLobbyButton;
        private bool _shouldCreateChild;
        private readonly bool _isDebug;

        public OpenArtExec(string condition, string resId, bool isShare, string eventName, string onCancel, bool ignoreEsc, IUserSettingsProvider machinePopupSharingSettings, ExecInitContext initContext, 
            AnimationRepository animationRepository, bool isDebug, bool isBackToLobby = false, bool shouldCreateChild = false) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _isShare = isShare;
            _eventBus = initContext.Publisher;
            _machinePopupSharingSettings = machinePopupSharingSettings;
            _animationRepository = animationRepository;
            // A null, empty or whitespace name falls back to DefaultEventName. The text "none" in
            // any letter case turns publishing off, as checked in EndOpenArtExec and IsCancel.
            _eventName = string.IsNullOrWhiteSpace(eventName) ? DefaultEventName : eventName;
            _onCancel = onCancel;
            _ignoreEsc = ignoreEsc;
            _isBackToLobby = isBackToLobby;
            _shouldCreateChild = shouldCreateChild;
            // Records that a BackToLobby event arrived on the "General" topic, so IsCancel does
            // not publish its own BackToLobby a second time; the subscription lives until Dispose.
            _eventBusSub = _eventBus.Subscribe<int>("General","BackToLobby", destination =>
            {
                _isBackToLobbyButton = true;
            });
            _isDebug = isDebug;
        }
        
        protected override async void OnExec(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            base.OnExec(context);
            var popupRaw = await GetResource<AbstractNode>(_resId, context.Message);
            // The wrapper root is a new container in the same game as the resource. At close,
            // EndOpenArtExec and IsCancel detach the resource from whatever parent it has then.
            var popupRootAsync = new ContainerNode(popupRaw.Game);
            popupRootAsync.Initialize();
            popupRootAsync.AddChild(popupRaw);
            var tcConfig = new ConfigPopup(popupRootAsync, null, _ignoreEsc);

            Share(tcConfig);

            // A node already present keeps its first ConfigPopup entry; the new popup is not
            // recorded.
            if (!_animationRepository.PopupCollection.ContainsKey(popupRaw))
            {
                _animationRepository.PopupCollection.Add(popupRaw, tcConfig);
            }
            
            // When not skipping, the chain is released before the modal opens, so later steps run
            // while the popup stays on screen and the close is handled afterwards by ShowModal.
            if (!context.IsSkip)
            {
                context.Ended(context, this);
            }

            // ShowModal is started without being awaited, so OnExec returns while the popup is
            // still open.
            ShowModal(context, tcConfig, popupRaw);
        }

        private async Task ShowModal(AnimationContext context, ConfigPopup popup, AbstractNode node)
        {
            // With _shouldCreateChild the lock is taken on a child of the stored view context
            // instead of the context itself.
            var viewContext = _shouldCreateChild ? _viewContext.CreateChild() : _viewContext;
            var lockContext = await viewContext.Lock();
            var result = await lockContext.ShowModal<SharingPopupResult, AbstractNode>(popup, _animationRepository.DisposeToken);
            // A checked share box turns any result into Ok, including a cancel, so a popup closed
            // with sharing on never reaches IsCancel.
            if (IsShare(popup))
            {
                result = new OperationResult<SharingPopupResult>(SharingPopupResult.Ok);
            }
            EndOpenArtExec(context, node, popup, lockContext, result);
        }

        public override void Skip(AnimationContext context)
        {
            base.Skip(context);
            // Calls the ended callback registered for this exec, if there is one, so a skipped run
            // still releases the chain.
            if (context.EndedCollection.ContainsKey(this))
            {
                context.EndedCollection[this](context, this);
            }
        }

        private void EndOpenArtExec(AnimationContext context, AbstractNode node, ConfigPopup popup, IViewContext lockContext, OperationResult<SharingPopupResult> result)
        {
            // The cancel path publishes the event and releases the popup and lock itself, so this
            // method stops after it.
            if (result.IsCancelled)
            {
                IsCancel(context, node, popup, lockContext, result);
                return;
            }

            // ToLower makes "None" and "NONE" equal to "none".
            if (_eventName.ToLower() != "none")
            {
                _eventBus.Publish("ConfigEvents", _eventName, new FeatureDtoEvent
                {
                    Result = result
                });
            }

            (node.Parent as ContainerNode)?.RemoveChild(node);
            popup?.Dispose();
            lockContext.Dispose();
        }

        private void IsCancel(AnimationContext context, AbstractNode node, ConfigPopup popup, IViewContext lockContext, OperationResult<SharingPopupResult> result)
        {
            _animationRepository.PopupCollection.Remove(node);
            (node.Parent as ContainerNode)?.RemoveChild(node);
            popup.DoClose(SharingPopupResult.Cancel);
            popup.DisposeIfNotNull();
            lockContext.Dispose();
            // Cancels the whole animation context, not only this popup, before any follow-up event
            // or animation is sent.
            context.CancellationContext.Cancel();

            // With _isBackToLobby set, the cancel path neither publishes _eventName nor plays
            // _onCancel. It only sends BackToLobby, and only when the button has not already
            // raised it.
            if (_isBackToLobby)
            {
                if (_isBackToLobbyButton)
                {
                    return;
                }
                _eventBus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby");
                return;
            }

            if (_eventName.ToLower() != "none")
            {
                _eventBus.Publish("ConfigEvents", _eventName, new FeatureDtoEvent
                {
                    Result = result
                });
            }
            if (_onCancel != string.Empty)
            {
                // ModifyName resolves the cancel animation name against the message before it is
                // played under the same feature id and trigger.
                var realName = ModifyName(_onCancel, context.Message);
                AnimationManager.PlayAnimation(context.FeatureId, realName, context.Trigger, context.Message);
            }
        }

        public void InitExt(IViewContext viewContext)
        {
            _viewContext = viewContext;
        }

        private bool IsShare(AbstractNode popup)
        {
            // A popup without a "share" checkbox counts as not shared.
            var shareCheckBox = popup.FindById<CheckBoxNode>("share");

            return shareCheckBox != null && shareCheckBox.Checked;
        }

        private void Share(AbstractNode popup)
        {
            if (_isShare)
            {
                // Presets the checkbox from the "MachinePopupSharingSettings" user property, which
                // defaults to true; with _isShare set, the popup needs a checkbox with id "share".
                popup.FindById<CheckBoxNode>("share").Checked = _machinePopupSharingSettings.GetProperty("MachinePopupSharingSettings", true).Value;
            }
        }

        public override void Dispose()
        {
            // Releases the BackToLobby subscription made in the constructor.
            _eventBusSub.DisposeIfNotNull();
        }

        public override string ToString()
        {
            return $"OpenArtExec resId:{_resId}, condition:{_condition}, _isShare:{_isShare}, _isBackToLobby:{_isBackToLobby}, _eventName:{_eventName}, " +
                   $"_onCancel:{_onCancel}, _ignoreEsc:{_ignoreEsc}, _isBackToLobbyButton:{_isBackToLobbyButton}, _shouldCreateChild:{_shouldCreateChild}";
        }
    }
}
