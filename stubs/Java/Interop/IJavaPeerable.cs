// Stand-in for Java.Interop's IJavaPeerable: a managed object that stands for a Java object (its peer reference and the
// member table of its Java class).
namespace Java.Interop
{
    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }

        JniPeerMembers JniPeerMembers { get; }
    }
}
