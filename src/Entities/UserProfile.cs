using System.Web.Profile;

namespace DomainModel.Entities
{
    /// <summary>
    /// The account's ASP.NET profile, as UserInfo carries it.
    /// </summary>
    public class UserProfile : ProfileBase
    {
    }
}
