/*
 * Builds the concrete control for a config entry, choosing the bitmap-text or progress-bar control
 * by ControlType. Each control gets a function that finds its node by ResourceId inside the
 * container chosen by RootScene. The search runs each time that function is called, not when the
 * control is built, so the node need not exist yet at creation.
 */
using System;
using Core.UI;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.View.Communication;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls.PrizePool;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls.Progress;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent
{
    public class ChipsControlFactory
    {
        private readonly IObservableViewContext _observableViewContext;
        private readonly SlotScenes _slotScenes;
        private readonly IChipsService _chipsService;

        public ChipsControlFactory(SlotScenes slotScenes, IObservableViewContext observableViewContext, IChipsService chipsService)
        {
            _slotScenes = slotScenes;
            _observableViewContext = observableViewContext;
            _chipsService = chipsService;
        }

        public IChipsControl Create(ChipsControlConfig config)
        {
            switch (config.ControlType)
            {
                case ChipsControlType.BitmapText:
                    // Only the text control takes a formatter, built from the entry's
                    // FormatterType.
                    return new BitmapTextChipsControl(
                        new NumberFormatter(config.FormatterType),
                        GetNodeFunc<BitmapTextNode>(config),
                        config.ChipsSettings,
                        _chipsService);
                case ChipsControlType.ProgressBar:
                    return new ProgressBarChipsControl(
                        GetNodeFunc<ProgressBarNode>(config),
                        config.ChipsSettings,
                        _chipsService);
                default:
                    // Any other ControlType value throws ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException($"ControlType: '{config.ControlType}' is invalid");
            }
        }

        private Func<TNode> GetNodeFunc<TNode>(ChipsControlConfig config) where TNode : class
        {
            // Captures the config object itself, so later lookups see the RootScene and ResourceId
            // it holds at call time.
            return () => GetNode<TNode>(config);
        }

        private TNode GetNode<TNode>(ChipsControlConfig config) where TNode : class
        {
            return GetRootContainer(config.RootScene).FindById<TNode>(config.ResourceId);
        }

        private ContainerNode GetRootContainer(SceneType sceneType)
        {
            switch (sceneType)
            {
                case SceneType.FeatureTopMost:
                    return _slotScenes.FeatureTopMost;
                case SceneType.ObservableView:
                    // Casts the observable view's context to a container view. A context of
                    // another type throws InvalidCastException when the lookup runs.
                    return ((IViewContext<ContainerNode>) _observableViewContext.ViewContext).View;
                case SceneType.ReelScene:
                    return _slotScenes.ReelScene;
                // Scene types not listed fall back to the reel scene, as ReelScene does.
                default:
                    return _slotScenes.ReelScene;
            }
        }
    }
}
