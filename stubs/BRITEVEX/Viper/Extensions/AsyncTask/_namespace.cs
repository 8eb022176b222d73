// Stand-in for the BRITEVEX.Viper.Extensions.AsyncTask namespace, which 125/AlbumRecompletion's error handling configuration imports; no type of it is used there.
namespace BRITEVEX.Viper.Extensions.AsyncTask
{
}
