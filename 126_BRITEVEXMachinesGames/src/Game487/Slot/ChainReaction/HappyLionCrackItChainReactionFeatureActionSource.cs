/*
 * Builds the timed animation actions for the chain reaction chip feature, exposed as four named
 * sets that turn the current view DTO and feature context into one interval action each.
 * OnInitialize must run first: it stores the scene holders, the reel multiplier table, the bet
 * manager and the value formatter that every set reads. The sticky, chip-value and recovery sets
 * lazily load one shared scene container and four chip presenters; the end set reuses them to swap
 * animated chips for static ones. The dispose set hides and disposes the presenters and resources
 * and nulls the fields, so a later set creates them again.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game487.Slot.ChainReaction
{
  public class HappyLionCrackItChainReactionFeatureActionSource: FeatureActionSourceBase
  {
    /// <summary>
    /// Parent node for the four chip presenters created in InitGameFieldPresenter.
    /// </summary>
    private ContainerNode _featureHolder;
    /// <summary>
    /// Holder that receives the shared feature container before chip value texts are animated.
    /// </summary>
    private ContainerNode _chipTextFeatureHolder;
    /// <summary>
    /// Shared scene instance that holds the chip nodes and the "chipValuePosition{n}" text nodes;
    /// loaded on first use by any set and nulled by the dispose set.
    /// </summary>
    private ResourceReference _featureContainer;
    /// <summary>
    /// Animated gold chips shown at icon locations during the sticky step and hidden again in
    /// EndSetFunc.
    /// </summary>
    private GameFieldPresenter _chainReactionGoldChipPresenter;
    private GameFieldPresenter _chainReactionRedChipPresenter;
    private GameFieldPresenter _chainReactionRedStaticChipPresenter;
    /// <summary>
    /// Used only by EndSetFunc, which shows static gold chips where animated ones were hidden.
    /// </summary>
    private GameFieldPresenter _chainReactionGoldStaticChipPresenter;
    private BetManager BetManager;
    /// <summary>
    /// Per reel and icon multiplier lists from the start game response, searched by GetMultipliers.
    /// </summary>
    private ScatterBucksReelInfo[] _scatterBucksReelInfos;
    private RangeFormatContainer _formatter;
    /// <summary>
    /// One resource reference per presenter, kept so the dispose set can release each one.
    /// </summary>
    private readonly List<ResourceReference> _presenterResources = new List<ResourceReference>();

    protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
    {
      _featureHolder = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_nudging");
      _chipTextFeatureHolder = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_nudging");
      _scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
      BetManager = featureInitializeContext.BetManager;
      _formatter = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
    }

    /// <summary>
    /// Each key names a set, and each function receives the view info and context and returns a
    /// single composed action.
    /// </summary>
    protected override Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
    {
      return new Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
      {
        {"Anim Set", ChainReactionAnimationSetFunc},
        {"Update Set", ChainReactionFastStopSetFunc},

        {"DisposeActions", DisposeSetFunc},

        {"End Set", EndSetFunc},
      };
    }

    /// <summary>
    /// When any icon is flagged NeedToSkipBlinkAnimation, the sticky chips and the recovery values
    /// run together and no magnify step plays. Otherwise the sticky chips finish first and the
    /// staggered magnify animation follows.
    /// </summary>
    private AbstractIntervalAction ChainReactionAnimationSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
    {
      var mainBuilder = SeriesActionBuilder.CreateActionBuilder();
      var chainReactionDto = featureBuilderViewInfo.CurrentFeatureViewDto as ChainReactionDto;
      if (chainReactionDto.ChainReactionIcons.Where(cri => cri.NeedToSkipBlinkAnimation).Any())
      {
        var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();
        parallelBuilder.Add(StickySetFunc(featureBuilderViewInfo, featureContext));
        parallelBuilder.Add(ChipValueRecoverySetFunc(featureBuilderViewInfo, featureContext));
        mainBuilder.AppendBuilder(parallelBuilder);
      }
      else
      {
        mainBuilder.Add(StickySetFunc(featureBuilderViewInfo, featureContext));
        mainBuilder.Add(ChipValueSetFunc(featureBuilderViewInfo, featureContext));
      }
      return mainBuilder.Build();
    }

    /// <summary>
    /// Fast stop path: sticky chips and recovery run side by side. Passing true makes recovery
    /// attach the container and update texts at the same time rather than one after the other.
    /// </summary>
    private AbstractIntervalAction ChainReactionFastStopSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
    {
      var mainBuilder = ParallelActionBuilder.CreateActionBuilder();
      mainBuilder.Add(StickySetFunc(featureBuilderViewInfo, featureContext));
      mainBuilder.Add(ChipValueRecoverySetFunc(featureBuilderViewInfo, featureContext, true));
      return mainBuilder.Build();
    }

    private AbstractIntervalAction StickySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
    {
      // Loaded only when null, so later sets reuse the same instance until the dispose set clears
      // it.
      if (_featureContainer == null)
        _featureContainer = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/ChainReaction/scene.object");

      // All four presenters are created together whenever the gold one is null, and each creation
      // loads its own resource reference.
      if (_chainReactionGoldChipPresenter == null)
      {
        _chainReactionGoldChipPresenter = InitGameFieldPresenter(featureBuilderViewInfo, featureContext, _featureHolder);
        _chainReactionRedChipPresenter = InitGameFieldPresenter(featureBuilderViewInfo, featureContext, _featureHolder);
        _chainReactionRedStaticChipPresenter = InitGameFieldPresenter(featureBuilderViewInfo, featureContext, _featureHolder);
        _chainReactionGoldStaticChipPresenter = InitGameFieldPresenter(featureBuilderViewInfo, featureContext, _featureHolder);
      }

      var mainBuilderList = SeriesActionBuilder.CreateActionBuilder();
      // The gold static presenter is not passed here, because only the end set shows static gold
      // chips.
      mainBuilderList.Add(CreateStickyAnimation(featureBuilderViewInfo, _chainReactionGoldChipPresenter, _chainReactionRedChipPresenter, _chainReactionRedStaticChipPresenter));
      return mainBuilderList.Build();
    }

    /// <summary>
    /// Each icon flagged NeedChangeState gets a series of steps: hide that chip node in the scene,
    /// show the matching presenter chip at the icon location, then play its state. All icons run in
    /// parallel.
    /// </summary>
    private AbstractIntervalAction CreateStickyAnimation(IFeatureBuilderViewInfo featureBuilderViewInfo, GameFieldPresenter gameFieldPresenterGoldChips, GameFieldPresenter gameFieldPresenterRedChips, GameFieldPresenter gameFieldPresenterRedChipsStatic)
    {
      var chainReactionDto = featureBuilderViewInfo.CurrentFeatureViewDto as ChainReactionDto;
      // Returns a zero-length action when there is no DTO or no icon to change, so callers can add
      // the result without checking.
      if (chainReactionDto == null || !chainReactionDto.ChainReactionIcons.Where(cr => cr.NeedChangeState).Any())
        return new EmptyIntervalAction(0);
      var mainBuilder = ParallelActionBuilder.CreateActionBuilder();
      foreach (var chainReactionIconInfo in chainReactionDto.ChainReactionIcons.Where(cr => cr.NeedChangeState))
      {
        var stickyAnimBuilder = SeriesActionBuilder.CreateActionBuilder();
        // The node is found when the action is built, but it is hidden only when the first step
        // runs.
        var chipControl = _featureContainer.Instance.BfSearch<ControlNode>(chainReactionIconInfo.ChipControlNodeName);
        stickyAnimBuilder.Add(new FuncIntervalAction(() =>
        {
          chipControl.Visible = false;
        } ));
        if (chainReactionIconInfo.ChipType == FeatureIconType.GoldChip)
        {
          stickyAnimBuilder.Add(gameFieldPresenterGoldChips.Show(chainReactionIconInfo.ChipControlNodeName, chainReactionIconInfo.IconLocation));
          stickyAnimBuilder.Add(gameFieldPresenterGoldChips.PlayAll(chainReactionIconInfo.ChipControlNodeName, "loop"));
        }
        else if (chainReactionIconInfo.ChipType == FeatureIconType.RedChip)
        {
          // When PreviousIconMultiplier equals -1, the static red chip at this location is hidden
          // before the animated red chip is shown in its place.
          if (chainReactionIconInfo.PreviousIconMultiplier == -1)
          {
            stickyAnimBuilder.Add(gameFieldPresenterRedChipsStatic.Hide(chainReactionIconInfo.IconLocation));
          }
          stickyAnimBuilder.Add(gameFieldPresenterRedChips.Show(chainReactionIconInfo.ChipControlNodeName, chainReactionIconInfo.IconLocation));
          stickyAnimBuilder.Add(gameFieldPresenterRedChips.PlayAndWaitAll(chainReactionIconInfo.ChipControlNodeName, "loop"));
        }
        else
        {
          stickyAnimBuilder.Add(gameFieldPresenterRedChipsStatic.Show(chainReactionIconInfo.ChipControlNodeName, chainReactionIconInfo.IconLocation));
          stickyAnimBuilder.Add(gameFieldPresenterRedChipsStatic.PlayAndWaitAll(chainReactionIconInfo.ChipControlNodeName, "static"));
        }
        mainBuilder.AppendBuilder(stickyAnimBuilder);
      }
      return mainBuilder.Build();
    }

    /// <summary>
    /// Animates the chip values of icons flagged NeedChipValueUpdate, starting one icon after
    /// another at fixed steps. It does nothing unless the DTO reports new icons.
    /// </summary>
    private AbstractIntervalAction ChipValueSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
    {
      if (_featureContainer == null)
        _featureContainer = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/ChainReaction/scene.object");
      var chainReactionDto = featureBuilderViewInfo.CurrentFeatureViewDto as ChainReactionDto;
      if (chainReactionDto == null || !chainReactionDto.ChainReactionIcons.Where(cri => cri.NeedChipValueUpdate).Any() || !chainReactionDto.AnyNewIcons)
        return new EmptyIntervalAction(0);
      var delay = 0;
      var mainBuilder = ParallelActionBuilder.CreateActionBuilder();
      // Attaching the container is the first member of the parallel group, so it runs while the
      // first icon's zero delay elapses.
      mainBuilder.Add(new AddChildToHolderAction(_chipTextFeatureHolder, _featureContainer.Instance));
      foreach (var chainReactionIconInfo in chainReactionDto.ChainReactionIcons.Where(cri => cri.NeedChipValueUpdate))
      {
        var animationBuilder = SeriesActionBuilder.CreateActionBuilder();
        var chipTextControlNode = _featureContainer.Instance.BfSearch<ControlNode>($"chipValuePosition{chainReactionIconInfo.IconLocation.Position}");
        // All "txt_fastCash" text nodes under the position node get the same formatted value.
        var chipTextNodes = _featureContainer.Instance.BfSearch<ControlNode>($"chipValuePosition{chainReactionIconInfo.IconLocation.Position}").FindAllById<BitmapTextNode>("txt_fastCash");
        // The value is computed when the action is built, from TotalBet as it is at that moment.
        var chipValue = GetChipValue(chainReactionIconInfo);

        animationBuilder.Add(new DelayAction(delay));
        animationBuilder.Add(PlayMagnifyAnimation(featureContext, chainReactionIconInfo, chipValue, chipTextControlNode, chipTextNodes));
        mainBuilder.AppendBuilder(animationBuilder);

        // Staggers the icons. The first waits 0, the second 354, the third 708, each in
        // DelayAction units.
        delay += 354;
      }
      return mainBuilder.Build();
    }

    /// <summary>
    /// Text updates and the state machine playback start together, so the value is already set when
    /// the magnify state shows.
    /// </summary>
    private AbstractIntervalAction PlayMagnifyAnimation(IActionFeatureContext featureContext, ChainReactionIconInfo chainReactionIconInfo, double chipValue, ControlNode chipTextControlNode, List<BitmapTextNode> chipTextNodes)
    {
      var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
      foreach (var chipNode in chipTextNodes)
      {
        // Each foreach iteration has its own chipNode variable, so each lambda targets its own
        // text node.
        parallelActionBuilder.Add(new ChangeTextAction(_formatter.Format(chipValue), () => chipNode));
      }
      parallelActionBuilder.Add(PlayAnimation(featureContext, chainReactionIconInfo, new[] { chainReactionIconInfo.MagnifyChipStateName, chainReactionIconInfo.ChipTextStateName}, chipTextControlNode));

      return parallelActionBuilder.Build();
    }

    /// <summary>
    /// Value is TotalBet times the first multiplier for the reel and icon, plus TotalBet times
    /// CurrentIconMultiplier. For example, with TotalBet 2, first multiplier 5 and current
    /// multiplier 3, the value is 10 + 6 = 16.
    /// </summary>
    private double GetChipValue(ChainReactionIconInfo chainReactionIconInfo)
    {
      // A matching reel info with at least one multiplier is required. If none matches,
      // GetMultipliers returns null and First throws ArgumentNullException; an empty list makes
      // First throw InvalidOperationException.
      var iconBaseValue = GetIconBaseValue() * GetMultipliers(chainReactionIconInfo.IconLocation.ReelIndex, chainReactionIconInfo.IconId).First();
      var chipValue = BetManager.TotalBet * chainReactionIconInfo.CurrentIconMultiplier;
      return iconBaseValue + chipValue;
    }

    /// <summary>
    /// Places the node over the icon's reel and line, then waits on each state in the given order.
    /// The magnify state must finish before the text state is awaited.
    /// </summary>
    private AbstractIntervalAction PlayAnimation(IActionFeatureContext featureContext, ChainReactionIconInfo chainReactionIconInfo, string[] stateNames, ControlNode controlNode)
    {
      var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
      actionBuilder.Add(new ChangePositionOnReelAction(featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(1), chainReactionIconInfo.IconLocation.ReelIndex, chainReactionIconInfo.IconLocation.LineIndex, () => controlNode, false));
      foreach (var stateName in stateNames)
      {
        actionBuilder.Add(new WaitStateAction(stateName, new StateMachineSource(()=> controlNode.StateMachine)));
      }
      return actionBuilder.Build();
    }

    /// <summary>
    /// Sets final chip values at once, with no delay and no magnify state. It covers the same icons
    /// and uses the same value formula as ChipValueSetFunc.
    /// </summary>
    private AbstractIntervalAction ChipValueRecoverySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext, bool playInParallel = false)
    {
      if (_featureContainer == null)
        _featureContainer = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/ChainReaction/scene.object");
      var chainReactionDto = featureBuilderViewInfo.CurrentFeatureViewDto as ChainReactionDto;
      if (chainReactionDto == null || !chainReactionDto.ChainReactionIcons.Where(cri => cri.NeedChipValueUpdate).Any() || !chainReactionDto.AnyNewIcons)
        return new EmptyIntervalAction(0);

      // Parallel mode runs the container attach alongside the icon group. Series mode attaches the
      // container first.
      var mainBuilder = playInParallel? (IActionBuilder) ParallelActionBuilder.CreateActionBuilder() : SeriesActionBuilder.CreateActionBuilder();
      mainBuilder.Add(new AddChildToHolderAction(_chipTextFeatureHolder, _featureContainer.Instance));
      var iconsToStickyBuilder = ParallelActionBuilder.CreateActionBuilder();
      foreach (var chainReactionIconInfo in chainReactionDto.ChainReactionIcons.Where(cri => cri.NeedChipValueUpdate))
      {
        var recoveryBuilder = SeriesActionBuilder.CreateActionBuilder();
        // Same formula as GetChipValue; the two must change together or the fast stop values will
        // differ from the animated ones.
        var iconBaseValue = GetIconBaseValue() * GetMultipliers(chainReactionIconInfo.IconLocation.ReelIndex, chainReactionIconInfo.IconId).First();
        var chipValue = BetManager.TotalBet * chainReactionIconInfo.CurrentIconMultiplier;
        var newValue = iconBaseValue + chipValue;
        foreach (var chipNode in _featureContainer.Instance.BfSearch<ControlNode>($"chipValuePosition{chainReactionIconInfo.IconLocation.Position}").FindAllById<BitmapTextNode>("txt_fastCash"))
        {
          recoveryBuilder.Add(new ChangeTextAction(_formatter.Format(newValue), () => chipNode));
        }
        var audioComp = featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(1);
        var featureNodeSource = _featureContainer.Instance.BfSearch<ControlNode>($"chipValuePosition{chainReactionIconInfo.IconLocation.Position}");
        var iconLocation = chainReactionIconInfo.IconLocation;
        // Uses the IconLocation overload, unlike PlayAnimation, which passes reel and line indices
        // separately.
        recoveryBuilder.Add(new ChangePositionOnReelAction(audioComp, iconLocation, () => featureNodeSource, true));

        // Only the text state is awaited here, so the chip shows its value without the magnify
        // step.
        recoveryBuilder.Add(new WaitStateAction(chainReactionIconInfo.ChipTextStateName, new StateMachineSource(() => featureNodeSource.StateMachine)));
        iconsToStickyBuilder.AppendBuilder(recoveryBuilder);
      }
      mainBuilder.AppendBuilder(iconsToStickyBuilder);
      return mainBuilder.Build();
    }

    /// <summary>
    /// Final step: hides the static chip nodes in the scene, then at each chip location swaps the
    /// animated presenter chip for a static one. It relies on the container and presenters already
    /// created by the earlier sets.
    /// </summary>
    private AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
    {
      var chainReactionDto = featureBuilderViewInfo.CurrentFeatureViewDto as ChainReactionDto;

      var parralelBuilder = ParallelActionBuilder.CreateActionBuilder();

      var goldStaticChipControl = _featureContainer.Instance.BfSearch<ControlNode>("chain_gold_anim_static");
      parralelBuilder.Add(new FuncIntervalAction(() =>
      {
        goldStaticChipControl.Visible = false;
      }));
      var redStaticChipControl = _featureContainer.Instance.BfSearch<ControlNode>("chain_red_anim_static");
      parralelBuilder.Add(new FuncIntervalAction(() =>
      {
        redStaticChipControl.Visible = false;
      }));
      // Plain icons are skipped. A chip type other than gold or red still adds an empty series.
      foreach (var chainReactionIconInfo in chainReactionDto.ChainReactionIcons.Where(cri => cri.ChipType != FeatureIconType.Icon))
      {
        var stickyAnimBuilder = SeriesActionBuilder.CreateActionBuilder();
        if (chainReactionIconInfo.ChipType == FeatureIconType.GoldChip)
        {
          stickyAnimBuilder.Add(_chainReactionGoldChipPresenter.Hide(chainReactionIconInfo.IconLocation));
          stickyAnimBuilder.Add(_chainReactionGoldStaticChipPresenter.Show("chain_gold_anim_static", chainReactionIconInfo.IconLocation));
          stickyAnimBuilder.Add(_chainReactionGoldStaticChipPresenter.PlayAndWaitAll("chain_gold_anim_static", "static"));
        }
        else if (chainReactionIconInfo.ChipType == FeatureIconType.RedChip)
        {
          stickyAnimBuilder.Add(_chainReactionRedChipPresenter.Hide(chainReactionIconInfo.IconLocation));
          stickyAnimBuilder.Add(_chainReactionRedStaticChipPresenter.Show("chain_red_anim_static", chainReactionIconInfo.IconLocation));
          stickyAnimBuilder.Add(_chainReactionRedStaticChipPresenter.PlayAndWaitAll("chain_red_anim_static", "static"));
        }

        parralelBuilder.AppendBuilder(stickyAnimBuilder);
      }
      return parralelBuilder.Build();
    }

    /// <summary>
    /// Tears down in order: each presenter is hidden, disposed and its field nulled, then the
    /// presenter resources and the shared container are released.
    /// </summary>
    private AbstractIntervalAction DisposeSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
    {
      var mainBuilder = SeriesActionBuilder.CreateActionBuilder();
      if (_chainReactionGoldChipPresenter != null)
      {
        mainBuilder.Add(_chainReactionGoldChipPresenter.HideAll());
        mainBuilder.Add(_chainReactionGoldChipPresenter.Dispose());
        // The field is cleared when this action runs, not when the set is built. A sticky set
        // built after that creates new presenters.
        mainBuilder.Add(new FuncIntervalAction(() => _chainReactionGoldChipPresenter = null));
      }
      if (_chainReactionGoldChipPresenter != null)
      {
        mainBuilder.Add(_chainReactionRedChipPresenter.HideAll());
        mainBuilder.Add(_chainReactionRedChipPresenter.Dispose());
        mainBuilder.Add(new FuncIntervalAction(() => _chainReactionRedChipPresenter = null));

      }
      if (_chainReactionGoldChipPresenter != null)
      {
        mainBuilder.Add(_chainReactionRedStaticChipPresenter.HideAll());
        mainBuilder.Add(_chainReactionRedStaticChipPresenter.Dispose());
        mainBuilder.Add(new FuncIntervalAction(() => _chainReactionRedStaticChipPresenter = null));
       
      }
      if (_chainReactionGoldChipPresenter != null)
      {
        mainBuilder.Add(_chainReactionGoldStaticChipPresenter.HideAll());
        mainBuilder.Add(_chainReactionGoldStaticChipPresenter.Dispose());
        mainBuilder.Add(new FuncIntervalAction(() => _chainReactionGoldStaticChipPresenter = null));
      }
      foreach (var presenterResource in _presenterResources)
      {
        mainBuilder.Add(new DisposeResourceAction(presenterResource));
      }
      // The list is emptied while the set is built, after the dispose actions were added.
      // Presenters created later record their resources in a fresh list.
      _presenterResources.Clear();
      if (_featureContainer != null)
      {
        mainBuilder.Add(new DisposeResourceAction(_featureContainer));
        // Nulling lets the next set that needs the container load it again.
        mainBuilder.Add(new FuncIntervalAction(() => _featureContainer = null));
      }
      return mainBuilder.Build();
    }

    /// <summary>
    /// Each call loads a separate reference to the same scene path and records it for disposal. The
    /// presenter places nodes by icon location under the given holder and is initialised before it
    /// is returned.
    /// </summary>
    private GameFieldPresenter InitGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext, ContainerNode featureHolder)
    {
      var controllerReferenceResource = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/ChainReaction/scene.object");
      _presenterResources.Add(controllerReferenceResource);
      var gameFieldPresenter = new GameFieldPresenter(
        new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
        featureHolder,
        new ReferenceResourceProvider(controllerReferenceResource.Instance));
      gameFieldPresenter.Init();
      return gameFieldPresenter;
    }

    /// <summary>
    /// The base value is the current total bet, with no other factor.
    /// </summary>
    private double GetIconBaseValue()
    {
      var iconBaseValue = BetManager.TotalBet;
      return iconBaseValue;
    }

    /// <summary>
    /// Linear scan that returns the multipliers of the first entry matching both ReelId and IconId,
    /// or null when none matches.
    /// </summary>
    private IReadOnlyList<double> GetMultipliers(int reelId, int iconId)
    {
      IReadOnlyList<double> result = null;
      for (int i = 0; i < _scatterBucksReelInfos.Length; ++i)
      {
        if (_scatterBucksReelInfos[i].ReelId == reelId && _scatterBucksReelInfos[i].IconId == iconId)
        {
          result = _scatterBucksReelInfos[i].Multipliers;
          break;
        }
      }
      return result;
    }
  }
}
