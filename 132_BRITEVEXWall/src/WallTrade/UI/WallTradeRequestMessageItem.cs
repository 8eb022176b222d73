/*
 * Provides the view for one trade request entry in the wall's scroll list, built from a scene
 * resource. It forwards game frame ticks and help-out button clicks as events to whatever drives
 * it. Button and reward visuals change by posting named state-machine events: "up", "expired",
 * "dimmed", "hide" and "show". Setters change the texts, and the hide methods toggle parts that
 * ResetItem restores.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Presenters;
using Monosyne.Ext.Utils;
using Monosyne.Ext;

namespace BRITEVEX.Wall.WallTrade.UI
{
    [SceneResource("Wall/MainVer2/sceneTradeRequestItem.object", ScreenConstructor.Loader)]
    public partial class WallTradeRequestMessageItem: ScrollItemNode, IWallTradeRequestMessageItem, BRITEVEX.Presenters.Presenter.IPresenterView
    {
        // Implementation IWallTradeRequestMessageItem
        public Size ViewItemSize { get; }

        /// <summary>
        /// Starting each event with an empty delegate lets it be raised without a null check when
        /// no one has subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action<float> FramePulsate = (t) => { };
        public event Action SendButtonClicked = () => { };

        public WallTradeRequestMessageItem(AbstractNode node, IHierarchicContentManager contentManager):
            base(node, contentManager)
        {
            // The size is captured once from the item's bounding rect at construction and is not
            // updated afterwards.
            ViewItemSize = new Size(_tradeRequestItem.BoundingRect.Width, _tradeRequestItem.BoundingRect.Height);

            // The game's frame pulse holds a reference to this item until Dispose removes the
            // handler.
            _sceneObject.Game.FramePulse.FramePulsate += OnFramePulsate;
            _helpOuttBtn.Clicked += () =>
            {
                SendButtonClicked();
            };

        }

        public void SetSlotoCardsIconContainer(AbstractNode iconContainer)
        {
            _tradeCardItemHolder.AddChild(iconContainer);
        }

        public void SetCommonFeatureIconContainer(AbstractNode iconContainer)
        {
            _tradeCommonItemHolder.AddChild(iconContainer);
        }

        /// <summary>
        /// Undoes HideTimer, HideTradeButton, the expired or dimmed button states and
        /// SetClanPointsPrize, returning the item to its default look.
        /// </summary>
        public void ResetItem()
        {
            _timerToExpire.Hidden = false;
            _helpOuttBtn.Hidden = false;
            HelpOuttBtn_Up();
            Reward_Hide();
        }

        public void SetTimerText(string timer)
        {
            _timerTxt.TextRenderer.Text = timer;
        }

        /// <summary>
        /// This property is write-only: true posts "up" and false posts "dimmed".
        /// </summary>
        public bool EnableSendButton
        {
            set
            {
                if (value)
                {
                    HelpOuttBtn_Up();
                }
                else
                {
                    HelpOuttBtn_Dimmed();
                }
            }
        }

        public void HideTimer()
        {
            _timerToExpire.Hidden = true;
        }

        public void SendButtonExpired()
        {
            HelpOuttBtn_Expired();
        }

        public void SetTitle(string tittle)
        {
            _titleTxt.ChangeText(tittle);
        }

        public void SetDescription(string description)
        {
            // White is set on every call because SetFailedDescription turns the same node red.
            _descriptionTxt.TransformModel.Color = Color.White;
            _descriptionTxt.ChangeText(description);
        }

        public void SetFailedDescription(string description)
        {
            // The text is assigned directly to the renderer, unlike SetDescription, which uses
            // ChangeText.
            _descriptionTxt.TransformModel.Color = Color.Red;
            _descriptionTxt.TextRenderer.Text = description;
        }

        

        public void SetItemName(string itemName)
        {
            _itemNameTxt.ChangeText(itemName);
        }

        public void HideTradeButton()
        {
            _helpOuttBtn.Hidden = true;
        }

        public void SetClanPointsPrize(long clanPointsAmount)
        {
            // The reward block is shown before its amount text is set.
            Reward_Show();
            _clanPoints_txt.ChangeText(clanPointsAmount.ToCommaSeparatedString());
        }

        private void OnFramePulsate(float frameTime)
        {
            FramePulsate(frameTime);
        }

        public override void Dispose()
        {
            // Unsubscribing before base disposal stops frame ticks from reaching a disposed item.
            _sceneObject.Game.FramePulse.FramePulsate -= OnFramePulsate;
            base.Dispose();
        }

        // StateMachine controlls
        public void HelpOuttBtn_Up()
        {
            _helpOuttBtn.PostStateMachineEvent("up");
        }
        public void HelpOuttBtn_Expired()
        {
            _helpOuttBtn.PostStateMachineEvent("expired");
        }
        public void HelpOuttBtn_Dimmed()
        {
            _helpOuttBtn.PostStateMachineEvent("dimmed");
        }

        public void Reward_Hide()
        {
            _reward.PostStateMachineEvent("hide");
        }

        public void Reward_Show()
        {
            _reward.PostStateMachineEvent("show");
        }
    }
}
