// Stand-in for the framework's store and server platform kinds (SF.Common.Model: ServerPlatformType,
// PoPlatformType, PaymentMethods) that a platform's device info reports.
namespace SF.Common.Model
{
    /// <summary>The store build the server knows the client as.</summary>
    public enum ServerPlatformType
    {
        Android
    }

    /// <summary>The platform that personal offers are made for.</summary>
    public enum PoPlatformType
    {
        Android
    }

    public enum PaymentMethods
    {
        GooglePlay
    }
}
