/*
 * Authentication outcome wrapping one status; a default value is Unknown, the first member.
 */
namespace FenleRel.Internal.ACSWrappers
{
    public enum AuthenticationStatus
    {
        Unknown,
        Approved,
        Pending
    }

    public struct AuthenticationResponse
    {
        public AuthenticationStatus authenticationStatus;
    }
}
