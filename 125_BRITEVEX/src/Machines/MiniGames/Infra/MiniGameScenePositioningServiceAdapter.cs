/*
 * Implements IScenePositioningService by forwarding centring, slot coordinate fixing and the
 * footer draw order to an ICommonService, with no logic of its own, so behaviour depends wholly on
 * the wrapped service.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.MiniGames.Infra
{
  using MinigameEngine.Infrastructure.Interface;

  using NewMinigameEngine.Core;

  using Monosyne;

  public class MiniGameScenePositioningServiceAdapter : IScenePositioningService
  {
    private readonly ICommonService _commandService;

    public MiniGameScenePositioningServiceAdapter(ICommonService commandService)
    {
      _commandService = commandService;
    }

    public void CenterScene(AbstractNode roundScene, Game game)
    {
      _commandService.CenterScene(roundScene, game);
    }

    public void FixSlotCoordinateSystemPosition(AbstractNode roundScene)
    {
      _commandService.FixSlotCoordinateSystemPosition(roundScene);
    }

    public int FooterDrawOrder => _commandService.FooterDrawOrder;
  }
}
