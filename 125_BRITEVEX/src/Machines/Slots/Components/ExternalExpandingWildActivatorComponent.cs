/*
 * Covers the reel copies of one symbol id with separate per-column wild icons drawn in a popup
 * holder. Initialization builds the expanding-wild scene, collects one hidden icon per column,
 * fills a row-per-reel array with -1 and installs an ExternalWildActivator as the environment's
 * wild activator. When the reels stop on a result holding that symbol, the icons move over each
 * matching stopped cell and the rows go to the activator. The icon container is then attached to
 * the holder and the reel copies are hidden. The flag _isWildPresentOnReels carries this state to
 * the next request, whose entry undoes these steps.
 */
using ReelsEngine;
using Monosyne.Components;
using BRITEVEX.Machines.Networking.Model;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
// using BRITEVEX.Machines.Slots.Games.Common.WildActivator; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Components.Popups.WIld;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Utils;
using ReelsEngine.BaseGame.StateMachine.States;

namespace BRITEVEX.Machines.Slots.Components
{
    public class ExternalExpandingWildActivatorComponent : WildActivatorComponent
    {
        private AbstractNode _wildIconsContainer;
        private ContainerNode _wildPopupIconHolder;
        private AbstractNode[] _wildIcons;
        /// <summary>
        /// Symbol id searched for in the view reels; its reel copies are hidden while the popup
        /// icons show.
        /// </summary>
        private int _iconIndexToFind = 2;
        /// <summary>
        /// Row of the wild per reel, or -1 when that reel has none.
        /// </summary>
        private int[] _wildPositions;
        /// <summary>
        /// Set at each reel stop and cleared at the next request, so the restore runs once per spin
        /// that showed wilds.
        /// </summary>
        private bool _isWildPresentOnReels = false;

        protected override void OnLoad()
        {
            Resources.Build(GetExpandingWildPath(), () => SceneFactory.CreateAndInitializeExt(GetExpandingWildPath()));
        }

        protected override void OnInitialize()
        {
            _wildPopupIconHolder = GetWildHolder();
            _wildIconsContainer = Resources.Get(GetExpandingWildPath());
            _wildIcons = GetExpendingWildIcons(_wildIconsContainer);
            _wildPositions = GetInitialExpendingWildIconsPosition(Params.SlotColumns);
            GameEnvironment.WildActivator = CreateWildActivator(_wildIcons);
        }

        public virtual ContainerNode GetWildHolder()
        {
            return GameEnvironment.RootScene.FindById<ContainerNode>("wild_holder");
        }

        public virtual string GetExpandingWildPath()
        {
            return "slot/popups/expandingWild/scene.object";
        }

        public virtual AbstractNode[] GetExpendingWildIcons(AbstractNode icons)
        {
            // One slot per column; a column without a "wild_i" node stays null, and later uses
            // check for null. Icons start hidden, and only those placed over a matching cell are
            // shown.
            var wilds = new AbstractNode[Params.SlotColumns];
            for (int i = 0; i < Params.SlotColumns; i++)
            {
                var wild = icons.FindById<AbstractNode>("wild_" + i);
                if (wild != null)
                    wild.Visible = false;
                wilds[i] = wild;
            }

            return wilds;
        }

        public virtual int[] GetInitialExpendingWildIconsPosition(int reelCount)
        {
            var wilds = new int[reelCount];
            for (int i = 0; i < reelCount; i++)
            {
                wilds[i] = -1;
            }

            return wilds;
        }

        protected virtual IReelAnimationActivator CreateWildActivator(AbstractNode[] wilds)
        {
            return new ExternalWildActivator(wilds);
        }

        protected override void OnStart()
        {
            StateMachine.Stop.ParamedEntered += StopOnParamedEntered;
            StateMachine.BeginMakeRequest.Entering += MakeRequestOnEntering;    
        }

        protected override void OnStop()
        {
            StateMachine.Stop.ParamedEntered -= StopOnParamedEntered;
            StateMachine.BeginMakeRequest.Entering -= MakeRequestOnEntering;    
        }

        private void MakeRequestOnEntering()
        {
            // Clearing the flag first means a second request entry without a new stop does
            // nothing.
            if (_isWildPresentOnReels)
            {
                _isWildPresentOnReels = false;
                ShowWildIconsOnReel();
                HideWildPanel();
            }
        }

        private void StopOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Recomputed on every stop, so a spin without the symbol leaves the flag false and
            // skips the popup.
            _isWildPresentOnReels = DoReelsContainSymbolWithIndex(current.ViewReels, _iconIndexToFind);
            if (_isWildPresentOnReels)
            {
                // Positions are computed before they are forwarded to the activator, and the reel
                // symbols are hidden only after the popup icons are in place.
                SetWildButtonsPosition(current);
                SetWildIconsAnimationPositions(_wildPositions);
                ShowWildPanel();
                HideWildIconsOnReel();
            }
        }

        protected void ShowWildPanel()
        {
            // The container is added only when both the holder and the container were found;
            // otherwise no wild popup appears.
            if (_wildPopupIconHolder != null && _wildIconsContainer != null)
                _wildPopupIconHolder.AddChild(_wildIconsContainer);
        }

        protected void HideWildPanel()
        {
            if (_wildPopupIconHolder != null && _wildIconsContainer != null)
            {
                foreach (var wild in _wildIcons)
                {
                    if (wild != null)
                    {
                        ((ControlNode) wild).PostStateMachineEvent("default");
                        HideWilds(_wildIcons);
                    }
                }

                // Detaching the container lets ShowWildPanel add it again on the next spin that
                // shows wilds.
                _wildPopupIconHolder.RemoveChild(_wildIconsContainer, ComponentRemoveMode.ReferenceOnly);
            }
        }

        protected void HideWildIconsOnReel()
        {
            GameEnvironment.ReelEngine.SetIconVisibility(_iconIndexToFind, false);
        }

        protected void ShowWildIconsOnReel()
        {
            GameEnvironment.ReelEngine.SetIconVisibility(_iconIndexToFind, true);
        }

        protected void HideWilds(AbstractNode[] wilds)
        {
            foreach (var wild in wilds)
            {
                if (wild != null)
                    wild.Visible = false;
            }
        }

        protected void SetWildButtonsPosition(SpinResponseEx current)
        {
            // Each stopped entity position is offset by the position of the "slot_start" node to
            // place the icon.
            Vector2D startPosition = GameEnvironment.RootScene.FindById("slot_start").TransformModel.Position;

            var reels = current.ViewReels;
            // Reset so that reels without a wild this spin report -1 rather than last spin's row.
            for (int i = 0; i < _wildPositions.Length; i++)
                _wildPositions[i] = -1;
            for (int reelIndex = 0; reelIndex < reels.Count; reelIndex++)
            {
                for (int iconIndex = 0; iconIndex < reels[reelIndex].Count; iconIndex++)
                {
                    // When several rows match on one reel, the icon ends at the last one; rows 0
                    // and 2 matching on reel 1 leave _wildPositions[1] at 2.
                    if (reels[reelIndex][iconIndex] == _iconIndexToFind)
                    {
                        var entityIndex = GameEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.Position);
                        var position = GameEnvironment.ReelEngine.GetStopedEntity(reelIndex, iconIndex).Get<Vector2D>(entityIndex);

                        if (_wildIcons[reelIndex] != null)
                        {
                            _wildIcons[reelIndex].TransformModel.Position = position + startPosition;
                            _wildPositions[reelIndex] = iconIndex;
                            _wildIcons[reelIndex].Visible = true;
                        }
                    }
                }
            }
        }


        public virtual void SetWildIconsAnimationPositions(int[] wildIconsArr)
        {
            // Direct cast: an activator of another type, installed through an overridden
            // CreateWildActivator, throws here, while a null activator skips the call.
            var wildActivator = (ExternalWildActivator) GameEnvironment.WildActivator;
            if (wildActivator != null)
                wildActivator.SetWildIconPositions(_wildPositions);
        }

        private bool DoReelsContainSymbolWithIndex(System.Collections.Generic.List<System.Collections.Generic.List<int>> reels, int iconIndex)
        {
            // True once any cell equals the id; empty reels give false.
            bool result = false;
            for (int reelIndex = 0; reelIndex < reels.Count; reelIndex++)
            {
                for (int iconIndexOnReel = 0; iconIndexOnReel < reels[reelIndex].Count; iconIndexOnReel++)
                {
                    if (reels[reelIndex][iconIndexOnReel] == iconIndex)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
