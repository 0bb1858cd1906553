/*
 * Contract for two groups of operations: keeping the authorities themselves, each tied to an
 * article category, and keeping which of them are granted to which user names.
 */
using System.Collections.Generic;
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract
{
    /// <summary>
    /// Keeps authorities and the authorities granted to users; implemented by SqlAuthoritiesRepository.
    /// </summary>
    public interface IAuthoritiesRepository
    {
        #region 维护权限

        IQueryable<Authority> Authorities { get; }

        void Save(Authority authority);

        void DeleteAuthority(int id);

        void DeleteAuthorities(int articleCategoryId);

        /// <summary>
        /// Takes authority ids, not grant row ids; the tests expect it to remove those grants from
        /// every user.
        /// </summary>
        void DeleteUserAuthorities(int[] authorityIds);

        #endregion

        #region 维护用户权限

        IEnumerable<Authority> GetUserAuthorities(string username);

        void AddUserAuthority(string username, int authorityId);

        void AddUserAuthorities(string username, int[] authorityIds);

        /// <summary>
        /// The ids arrive as strings; the tests expect a non-numeric one to throw FormatException
        /// with no grant added.
        /// </summary>
        void AddUserAuthorities(string username, string[] authorityIds);

        void ClearUserAuthorities(string username);

        #endregion
    }
}
