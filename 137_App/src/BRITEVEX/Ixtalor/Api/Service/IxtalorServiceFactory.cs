namespace BRITEVEX.Ixtalor.Api.Service
{
    /// <summary>Makes a new, unconnected room service connection each call (registered by IxtalorModule).</summary>
    public static class IxtalorServiceFactory
    {
        public delegate IIxtalorService Factory();
    }
}
