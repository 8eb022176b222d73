/*
 * Defines the shared contract for jackpot panels: subclasses implement showing, hiding, enabling,
 * pool updates and closing, and call the protected On… helpers to raise the panel's events. Close
 * and CloseFast both route into the single CloseInternal hook, differing only in the fast flag.
 * The class also supplies a hidden long-press button that raises JackpotCheatClick.
 */
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using Monosyne.Ext;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using BRITEVEX.Jackpot.API.Model;
using SF.Shared.Utilities;
using Core.Utils;
using Monosyne.Animations;
using Monosyne.Content;
using SF.Shared.Images.Services;
using SM.MinigameObjects.MegaText;
using Monosyne.Components;
using Monosyne.Extensions;
using Jackpot.Shared.ViewModels.Progress;
using Jackpot.Pools.Shared.Services;

namespace BRITEVEX.Jackpot.UI
{
    public abstract class JackpotPanel : UIControlV3
    {
        public bool IsTooltipVisible { get; protected set; }

        /// <summary>
        /// Each event starts with an empty handler, so raising it through the On… helpers works
        /// even when nobody has subscribed.
        /// </summary>
        public event Action ShowInfoClick = () => { };
        public event Action HidingPanel = () => { };
        public event Action HidePanel = () => { };
        public event Action ShowPanel = () => { };
        public event Action JackpotCheatClick = () => { };

        public bool IsInMinigame;

        public abstract JackpotPanel InGameMode();
        public abstract void StartInGameMode();

        protected JackpotPanel(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            
        }

        public void CloseFast()
        {
            CloseInternal(fast: true);
        }

        public void Close()
        {
            CloseInternal(fast: false);
        }

        protected abstract void CloseInternal(bool fast);

        public abstract void Enable();
        public abstract void Disable();
        public abstract void UpdatePools(JackpotPool[] pools, bool noAnimations, long? responseTimestamp = null);
        public abstract void Show();
        public abstract void Hide();
        public abstract void HideTooltip();

        /// <summary>
        /// Does nothing by default; panels that react to eligibility changes override it.
        /// </summary>
        public virtual void ChangePoolsState(JackpotPoolType[] eligiblePoolTypes, JackpotPoolType[] notEligiblePoolTypes)
        {}

        protected void OnShowInfoClick()
        {
            ShowInfoClick();
        }

        protected void OnHidingPanel()
        {
            HidingPanel();
        }

        protected void OnHidePanel()
        {
            HidePanel();
        }

        protected void OnShowPanel()
        {
            ShowPanel();
        }

        /// <summary>
        /// rootNode is used only for its Game, which the button needs; the button is attached to
        /// cheatParentNode, and its touchable rectangle starts at that node's local origin with the
        /// given width and height.
        /// </summary>
        protected void SetJackpotCheatArea(ContainerNode rootNode, ContainerNode cheatParentNode, Size cheatAreaSize)
        {
            var button = new ButtonNode(rootNode.Game)
            {
                Id = "btn_JackpotCheat",
                DrawOrder = 999,
                Active = true,
                Disabled = false,
                Visible = true,
                TouchableArea = new Rectangle(0, 0, cheatAreaSize.Width, cheatAreaSize.Height)
            };

            // Only a LongTouchEvent raises JackpotCheatClick; ordinary taps on the area are
            // ignored.
            button.TouchEvent += (b, e) => e.FilterEvent<LongTouchEvent>(JackpotCheatClick);

            cheatParentNode.AddChild(button);
        }
    }
}
