/*
 * Maps a grant row that links a user name to an authority, with a foreign-key association that
 * LINQ to SQL fills through an EntityRef.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    /// <summary>
    /// Mapped to UserAuthorities; one row grants one authority to one user name.
    /// </summary>
    [Table(Name = "UserAuthorities")]
    public class UserAuthority
    {
        /// <summary>
        /// Storage named by the association below; the EntityRef loads the Authority when it is
        /// first read, not with the row.
        /// </summary>
        private EntityRef<Authority> _authority;

        #region 数据表对应属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        [Column]
        public string UserName { get; set; }

        /// <summary>
        /// Nullable, so a row may name no authority; the association then reads as null.
        /// </summary>
        [Column]
        public int? AuthorityId { get; set; }

        [Association(Name = "FK_UserAuthorities_Authorities", Storage = "_authority",
            ThisKey = "AuthorityId", IsForeignKey = true)]
        public Authority Authority
        {
            get { return _authority.Entity; }
            set { _authority.Entity = value; }
        }

        #endregion
    }
}
