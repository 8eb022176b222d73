/*
 * Builds and shows the popup at the end of a free-spin round.
 * EnchantedOzEndFreespinPopupComponent.CreatePopup makes the popup through MachinesUIFactory, then
 * chains WithParams, WithTotalWin and WithSpinsWin with values from the spin response. WithParams
 * chooses a theme node by minigame ID and moves the scene's state machine to that theme. It also
 * wires the theme's back_to_game button to close the popup and writes the multiplier on every
 * multiplier_text node. SetPage searches inside the theme chosen by WithParams, so WithParams must
 * run first.
 */
using System;
using System.Collections.Generic;
using SF.Common.UI;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.UI.Popups;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
  [MachinesSceneResource("slot/popups/freespins/scene.object")]
  public class EnchantedOzEndFreespinPopup : EndFreeSpinPopup
  {
    /// <summary>
    /// Collected once in the constructor, and every node found gets the same multiplier text.
    /// </summary>
    private readonly List<BitmapTextNode> _multiplierText;
    private AbstractNode _currentPopupTheme;

    public EnchantedOzEndFreespinPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
      : base(rootSceneObject, contentManager)
    {
      _multiplierText = _sceneObject.FindAllById<BitmapTextNode>("multiplier_text");
    }

    /// <summary>
    /// Returns this so calls can chain. For example, minigameId 13 with multiplier 3 selects
    /// "wizard" and sets the text to "X3". Any ID other than 1, 3 or 13 throws before the scene
    /// changes.
    /// </summary>
    public EnchantedOzEndFreespinPopup WithParams(int minigameId, int multiplier)
    {
      string currentPopupThemeName;
      switch (minigameId)
      {
        case 1:
          currentPopupThemeName = "witch";
          break;
        case 3:
          currentPopupThemeName = "wizard";
          break;
        case 13:
          currentPopupThemeName = "wizard";
          break;
        default:
          throw new ArgumentOutOfRangeException("Minigame ID is invalid.");
      }
      // The same string is both the theme node's ID and the event posted to the scene's control
      // state machine.
      _currentPopupTheme = _sceneObject.FindById(currentPopupThemeName);
      _sceneObject.FindByControl().PostStateMachineEvent(currentPopupThemeName);
      // Each call adds another Clicked handler to the chosen theme's button.
      _currentPopupTheme.FindById<ButtonNode>("back_to_game").Clicked += () => DoClose(Monosyne.Unit.Nothing);
      _multiplierText.ForEach(mt => mt.TextLineRenderer.Text = $"X{multiplier}");
      return this;
    }

    public override void SetPage(string page)
    {
      // Does nothing if the chosen theme has no "pages" control node or that node has no state
      // machine.
      var pages = _currentPopupTheme.BfSearch<ControlNode>("pages");
      if (pages?.StateMachine != null)
      {
        pages.PostStateMachineEvent(page);
      }
    }
  }

  internal class EnchantedOzEndFreespinPopupComponent : EndFreespinPopupComponent
  {
    public EnchantedOzEndFreespinPopupComponent(EndFreespinPopupComponentHolder componentHolder) : base(componentHolder)
    {
    }

    /// <summary>
    /// MinigameId picks the theme, FreeSpinsMultiplier gives the multiplier text, FreeSpinsAmount
    /// is the total win and TotalFreeSpins is the spin count.
    /// </summary>
    protected override PopupV3<Monosyne.Unit> CreatePopup(SpinResponseEx current)
    {
      return MachinesUIFactory.CreateAndInitialize<EnchantedOzEndFreespinPopup>()
        .WithParams(current.MinigameId, current.FreeSpinsMultiplier)
        .WithTotalWin(current.FreeSpinsAmount)
        .WithSpinsWin(current.TotalFreeSpins);
    }
  }
}
