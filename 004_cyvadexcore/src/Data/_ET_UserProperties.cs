/*
 * Numbers a user's properties from UserName (1) to PasswordReply (6), with None as 0.
 */
namespace cyvadex.core.Data
{
    public enum _ET_UserProperties
    {
        None = 0,
        UserName = 1,
        LockDate = 2,
        LockIdUser = 3,
        AgentId = 4,
        Password = 5,
        PasswordReply = 6
    }
}
