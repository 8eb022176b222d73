/*
 * Runs the wild card flow in order: a loading child first, then the game child, and then the
 * presenter completes.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Root
{
  internal class WildCardRootPresenter : PresentationRoot
  {
    private readonly IViewContext _viewContext;

    public WildCardRootPresenter( IViewContext viewContext )
    {
      _viewContext = viewContext;
    }

    protected override Task OnInitialize( )
    {
         return LoadAssets()
           .Then( StartWildCardGame, DisposeToken )
           .Then( Complete, DisposeToken );
    }

    protected override void OnDispose( )
    {
    }

     private Task<bool> LoadAssets( )
     {
       return AddChild<WildCardLoadingPresenter>()
         .ObserveWithResult();
     }

     /// <summary>
     /// If the loading child reports false, the game is skipped and the chain still goes on to
     /// Complete. Otherwise the game presenter gets its own child view context, registered as
     /// IViewContext. The using block disposes that context once the game presenter's Observe task
     /// finishes.
     /// </summary>
     private async Task<Unit> StartWildCardGame( bool assetsLoaded )
     {
       if ( !assetsLoaded )
         return Unit.Nothing;

       using ( var childViewContext = _viewContext.CreateChild( DisposeToken ) )
       {
         await AddChild<WildCardPresenter>( c => c.RegisterInstance( childViewContext )
           .As<IViewContext>() ).Observe();
       }
       
       return Unit.Nothing;
     }
  }
}
