/*
 * Reads the background and spin-holder streams stored for each album. A mutable extension saves
 * both streams for an album and can clear all stored assets.
 */
using System.IO;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Storage
{
	public interface IAceChallengeAssetsStorage
	{
		bool HaveAssets(int albumId);
		Stream GetBackgroundImage(int albumId);
		Stream GetSpinHolder(int albumId);
	}

	public interface IAceChallengeAssetsStorageMutable: IAceChallengeAssetsStorage
	{
		void SaveBackground(int albumId, Stream bg);
		void SaveSpinHolder(int albumId, Stream holder);
        void Clear();
	}
}
