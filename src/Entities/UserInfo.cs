/*
 * Groups a membership account, a profile and the authorities granted to one user, with no mapping
 * of its own.
 */
using System.Collections.Generic;
using System.Web.Security;
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace DomainModel.Entities
{
    public class UserInfo
    {
        public MembershipUser Account { get; set; }
        public UserProfile Profile { get; set; }
        public IEnumerable<Authority> Authorities { get; set; }
    }

}
