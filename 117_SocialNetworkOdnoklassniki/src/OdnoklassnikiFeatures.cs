/*
 * Adapts the injected Odnoklassniki SDK object to the shared social network feature interfaces.
 * Dialog open and close events are handed straight to the SDK's own events. User and friend
 * queries await SDK calls and map the results through the UserExtensions converters. The SDK
 * instance is the only state this class holds.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Odnoklassniki.Api;
using SocialNetwork.Features;
using SocialNetwork.Utils;
using SocialNetwork.Odnoklassniki.Utils;

namespace SocialNetwork.Odnoklassniki {
 
  public class OdnoklassnikiFeatures : IOdnoklassnikiFeatures {

    private readonly IOdnoklassniki _okSdk;

    public OdnoklassnikiFeatures (IOdnoklassniki okSdk)
    {
      _okSdk = okSdk;
    }

    #region INativeDialogFeature 
    
    /// <summary>
    /// Adding or removing a handler goes directly to the SDK event, so this class keeps no handler
    /// list, and unsubscribing needs the same delegate that was added.
    /// </summary>
    public event Func<Task> NativeDialogOpened { 
      add{ _okSdk.DialogOpening += value; } 
      remove { _okSdk.DialogOpening -= value; } 
    }

    public event Func<Task> NativeDialogClosed { 
      add{ _okSdk.DialogClosed += value; } 
      remove { _okSdk.DialogClosed -= value; } 
    }

    
    #endregion

    #region ISocialUserApiFeature implementation

    public async Task<SocialNetworkUser> GetMe ()
    {
        // The current user is awaited first and the session second; the access token comes from
        // the session, and the avatar URL is left empty.
        var okUser = await _okSdk.GetCurrentUser ();
        var session = await _okSdk.GetCurrentSession ();

        return okUser.ToSocialNetworkUser (session.AccessToken.Token, string.Empty);
        
    }


    public async Task<IReadOnlyCollection<SocialNetworkFriend>> GetFriends ()
    {
        var ok_friends = await _okSdk.GetFriends ();
        return ok_friends.ToSocialFriends ();
    }

 
    public Task<IReadOnlyCollection<SocialNetworkFriend>> GetInvitableFriends (IEnumerable<string> excludedIds)
    {
        return Task.FromResult <IReadOnlyCollection<SocialNetworkFriend>> (new SocialNetworkFriend[]{ });
    }

    #endregion


    public Task<bool> PostToWallViaDialog (SocialPostMessage message)
    {
        return Task.FromResult(true);
    }


    public async Task<IReadOnlyCollection<SocialNetworkFriend>> GetOnlineFriends ()
    {
        // Each online friend is mapped with an empty picture URL, in the order the SDK returns
        // them.
        var onlineFriends = await _okSdk.GetOnlineFriends ();
        
        return onlineFriends.ToSocialFriends ();
    }


  }
}
