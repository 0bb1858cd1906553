/*
 * Keeps authorities and the links that grant them to user names, through LINQ to SQL. The
 * constructor creates one DataContext and takes both tables from it, so the two tables share
 * change tracking, and a SubmitChanges reached through either table's Context sends every pending
 * change of both. Every write method queues its inserts or deletes and then submits at once. The
 * exception is the two AddUserAuthorities overloads, which do nothing when given a null array. The
 * read members return deferred queries that run against the database only when the caller
 * enumerates them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
    public class SqlAuthoritiesRepository : Repository, IAuthoritiesRepository
    {
        private Table<Authority> _authorities;

        private Table<UserAuthority> _userAuthorities;

        public SqlAuthoritiesRepository(string connectionString)
        {
            // The context lives as long as this repository, and it tracks every entity loaded or
            // attached through either table.
            DataContext context = new DataContext(connectionString);
            _authorities = context.GetTable<Authority>();
            _userAuthorities = context.GetTable<UserAuthority>();
        }

        #region 维护权限
        
        /// <summary>
        /// The table is handed out as an IQueryable, so callers can compose filters that are
        /// translated to SQL and run when enumerated.
        /// </summary>
        public IQueryable<Authority> Authorities
        {
            get { return _authorities; }
        }

        public void Save(Authority authority)
        {
            // The entity is checked for Name before anything is queued, so if the check throws,
            // nothing of this call reaches the context.
            EnsureValid(authority, "Name");
            // An Id of 0 is treated as a new row to insert. Any other value is treated as an
            // existing row to update.
            if (authority.Id == 0)
            {
                _authorities.InsertOnSubmit(authority);
            }
            else
            {
                // Attach as modified tracks every member of the detached entity as changed. The
                // RowVersion from the caller is what SubmitChanges compares, so a stale copy fails
                // with a conflict instead of overwriting.
                _authorities.Attach(authority, true);
            }
            _authorities.Context.SubmitChanges();
        }

        public void DeleteAuthority(int id)
        {
            // FirstOrDefault yields null when no authority has this id.
            var authority = _authorities
                     .Where(a => a.Id == id)
                     .FirstOrDefault();
            _authorities.DeleteOnSubmit(authority);
            _authorities.Context.SubmitChanges();
        }

        public void DeleteAuthorities(int articleCategoryId)
        {
            // The query is deferred. DeleteAllOnSubmit enumerates it, loading each matching row so
            // it can be tracked and deleted. With no matches, nothing is deleted.
            var authorities = _authorities
                    .Where(a => a.ArticleCategoryId== articleCategoryId);
            _authorities.DeleteAllOnSubmit(authorities);
            _authorities.Context.SubmitChanges();
        }

        public void DeleteUserAuthorities(int[] authorityIds)
        {
            // ToList loads every user-authority row into memory, and the join with the id array
            // then runs on the client. For example, ids {3, 5} select every link whose AuthorityId
            // is 3 or 5, whatever user it belongs to.
            var userAuthorities = _userAuthorities
                                     .ToList()
                                     .Join(authorityIds, 
                                           ua=>ua.AuthorityId.Value, 
                                           id=>id, 
                                           (ua,id) => ua);
            _userAuthorities.DeleteAllOnSubmit(userAuthorities);
            _userAuthorities.Context.SubmitChanges();
        }

        #endregion

        #region 维护用户权限
        
        public IEnumerable<Authority> GetUserAuthorities(string username)
        {
            // Each link for the user is projected to its Authority through the association.
            // AsEnumerable keeps this deferred, so the query runs when the caller enumerates it.
            return _userAuthorities.Where(ua => ua.UserName == username)
                  .Select(ua => ua.Authority)
                  .AsEnumerable();
        }

        public void AddUserAuthority(string username, int authorityId)
        {
            _userAuthorities.InsertOnSubmit(new UserAuthority
                                      {
                                          UserName = username,
                                          AuthorityId = authorityId
                                      });
            _userAuthorities.Context.SubmitChanges();
        }

        /// <summary>
        /// All rows are queued first and then written in a single SubmitChanges. An empty array
        /// submits with nothing queued.
        /// </summary>
        public void AddUserAuthorities(string username, int[] authorityIds)
        {
            if (authorityIds != null)
            {
                foreach (var id in authorityIds)
                {
                    _userAuthorities.InsertOnSubmit(new UserAuthority
                                             {
                                                 UserName = username,
                                                 AuthorityId = id
                                             });
                }
                _userAuthorities.Context.SubmitChanges();
            }
        }

        /// <summary>
        /// Each string goes through int.Parse, so a non-numeric entry throws FormatException while
        /// rows are being queued, before SubmitChanges is reached.
        /// </summary>
        public void AddUserAuthorities(string username, string[] authorityIds)
        {
            if (authorityIds != null)
            {
                foreach (string id in authorityIds)
                {
                    _userAuthorities.InsertOnSubmit(new UserAuthority
                    {
                        UserName = username,
                        AuthorityId = int.Parse(id)
                    });
                }
                _userAuthorities.Context.SubmitChanges();
            }
        }

        public void ClearUserAuthorities(string username)
        {
            // Only the user's links are removed. The Authority rows themselves stay.
            var userAuthorities = _userAuthorities
                                    .Where(ua => ua.UserName == username);
            _userAuthorities.DeleteAllOnSubmit(userAuthorities);
            _userAuthorities.Context.SubmitChanges();
        }

        #endregion
    }
}
