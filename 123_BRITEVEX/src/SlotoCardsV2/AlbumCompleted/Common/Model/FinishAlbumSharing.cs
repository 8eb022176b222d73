/*
 * Describes the share made when an album is finished, offering a Facebook form and a generic
 * social form of the same share. Both carry identical URL parameters naming the finish action, the
 * album id and the album reward text.
 */
using System.Collections.Generic;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Model
{
    public class FinishAlbumSharing : ISharing, IFacebookSharingContentProvider, ISocialSharingContentProvider
    {
        private readonly int _albumId;
        private readonly string _albumReward;

        public FinishAlbumSharing(int albumId, string albumReward)
        {
            _albumId = albumId;
            _albumReward = albumReward;
        }
        
        public FacebookSharing AsFacebookSharing()
        {
            var urlParameters = BuildUrlParameters();
            return new FacebookSharing("finish", "album", "games.celebrate", "games.victory", urlParameters);
        }

        public SocialSharing AsSocialSharing()
        {
            var urlParameters = BuildUrlParameters();
            // The social form sends an empty message and picture id, so only the URL parameters
            // carry content.
            var message = string.Empty;
            var pictureId = string.Empty;
            return new SocialSharing(message, pictureId, urlParameters);
        }

        public SharingEvent SharingEvent => SharingEvent.FinishAlbum;
        
        /// <summary>
        /// A new dictionary is built on each call, so the two forms never share one instance.
        /// </summary>
        private Dictionary<string, string> BuildUrlParameters()
        {
            return new Dictionary<string, string>
            {
                {"action", "finish"},
                {"album_id", _albumId.ToString()},
                {"album_reward", _albumReward}
            };
        }
    }
}
