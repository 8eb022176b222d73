/*
 * Bundles what the top panel presenter needs: the wall name, each tab's channel names, the tab
 * presenters and a stop token. The dictionary and array are stored by reference, so later changes
 * the caller makes to them are visible through these properties.
 */
using System.Collections.Generic;
using System.Threading;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.Main.Presenter;

namespace BRITEVEX.Wall.Model {
  public class WallTopPanelPresenterParameters {
    public string WallName { get; }
    public Dictionary<WallTab, string[]> TabToChannels { get; }
    public WallTabPresenter[] TabPresenters { get; }
    public CancellationToken StopToken { get; }

    public WallTopPanelPresenterParameters(string wallName, Dictionary<WallTab, string[]> tabToChannels, 
      WallTabPresenter[] tabPresenters, CancellationToken stopToken) {
      WallName = wallName;
      TabToChannels = tabToChannels;
      TabPresenters = tabPresenters;
      StopToken = stopToken;
    }
  }
}
