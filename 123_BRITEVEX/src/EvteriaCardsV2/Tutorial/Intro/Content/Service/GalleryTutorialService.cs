/*
 * Wraps the tutorial service proxy for gallery tutorials: availability is checked by tutorial type
 * string, and finishing a tutorial processes its step.
 */
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Api;
using SF.Common.Utils.Extension;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Service
{
   internal class GalleryTutorialService : IGalleryTutorialService
   {
      private readonly ITutorialServiceProxy _tutorialService;

      public GalleryTutorialService(ITutorialServiceProxy tutorialService)
      {
         _tutorialService = tutorialService;
      }

      public async Task<bool> IsTutorialAvailable(string tutorialType)
      {
         // A null or empty type returns false without calling the proxy.
         if (tutorialType.IsNullOrEmpty())
         {
            return false;
         }
         return await _tutorialService.HasTutorial(tutorialType, false);
      }

      public Task Finish(string tutorialType)
      {
         return _tutorialService.ProcessStep(tutorialType);
      }
   }
}
