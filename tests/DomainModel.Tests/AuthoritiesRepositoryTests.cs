/*
 * Runs SqlAuthoritiesRepository against its own fresh database. The tests save, edit and delete
 * authorities, grant and revoke them for user names, and check that a non-numeric id is refused
 * with nothing added. Most steps create a new repository, so later reads go through a new instance
 * rather than the one that wrote.
 */
using System;
using System.Linq;
using DomainModel.Concrete;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class AuthoritiesRepositoryTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own database
        /// file.
        /// </summary>
        private readonly string _connectionString = TestDatabase.Create();

        /// <summary>
        /// Saves every name under category 1 with a single repository and returns the generated ids
        /// in order. ToArray forces the lazy Select, so the saves happen here.
        /// </summary>
        private int[] SaveAuthorities(params string[] names)
        {
            var repository = new SqlAuthoritiesRepository(_connectionString);
            return names.Select(name =>
            {
                var authority = new Authority { Name = name, ArticleCategoryId = 1 };
                repository.Save(authority);
                return authority.Id;
            }).ToArray();
        }

        /// <summary>
        /// Sorted by name, so the assertions do not depend on the order in which grants come back.
        /// </summary>
        private string[] UserAuthorityNames(string username)
        {
            return new SqlAuthoritiesRepository(_connectionString).GetUserAuthorities(username)
                .Select(a => a.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void SavesEditsAndDeletesAuthorities()
        {
            var ids = SaveAuthorities("a", "b", "c");
            new SqlAuthoritiesRepository(_connectionString).Save(new Authority { Name = "d", ArticleCategoryId = 2 });
            new SqlAuthoritiesRepository(_connectionString).Save(new Authority { Name = "e", ArticleCategoryId = 2 });

            var edited = new SqlAuthoritiesRepository(_connectionString).Authorities.Single(a => a.Id == ids[0]);
            edited.Name = "a2";
            edited.ArticleCategoryId = 3;
            new SqlAuthoritiesRepository(_connectionString).Save(edited);
            new SqlAuthoritiesRepository(_connectionString).DeleteAuthority(ids[1]);
            // Category 1 held a, b and c, and category 2 held d and e. After a moves to category 3
            // as a2, b is deleted by id and all of category 2 goes, only a2 (category 3) and c
            // (category 1) remain, in id order.
            new SqlAuthoritiesRepository(_connectionString).DeleteAuthorities(2);

            var left = new SqlAuthoritiesRepository(_connectionString).Authorities.OrderBy(a => a.Id).ToList();
            Assert.Equal(new[] { "a2", "c" }, left.Select(a => a.Name));
            Assert.Equal(new[] { 3, 1 }, left.Select(a => a.ArticleCategoryId));
        }

        [Fact]
        public void GrantsGetsClearsAndDeletesUserAuthorities()
        {
            var ids = SaveAuthorities("a", "b", "c");
            new SqlAuthoritiesRepository(_connectionString).AddUserAuthority("alice", ids[0]);
            new SqlAuthoritiesRepository(_connectionString).AddUserAuthorities("alice", new[] { ids[1] });
            // The test expects a null array to be accepted and to add nothing for bob.
            new SqlAuthoritiesRepository(_connectionString).AddUserAuthorities("bob", (int[])null);
            // The ids are given as strings; they must parse to the numeric ids, granting a and c.
            new SqlAuthoritiesRepository(_connectionString).AddUserAuthorities("bob",
                new[] { ids[0].ToString(), ids[2].ToString() });
            Assert.Equal(new[] { "a", "b" }, UserAuthorityNames("alice"));
            Assert.Equal(new[] { "a", "c" }, UserAuthorityNames("bob"));

            new SqlAuthoritiesRepository(_connectionString).ClearUserAuthorities("alice");
            new SqlAuthoritiesRepository(_connectionString).DeleteUserAuthorities(new[] { ids[0] });

            Assert.Empty(UserAuthorityNames("alice"));
            // Deleting authority a removed its grant from every user, so bob keeps only c; alice
            // was already cleared.
            Assert.Equal(new[] { "c" }, UserAuthorityNames("bob"));
        }

        [Fact]
        public void NonNumericIdThrowsWithNoneAdded()
        {
            var ids = SaveAuthorities("a");
            var repository = new SqlAuthoritiesRepository(_connectionString);

            // The second id fails to parse. The check below then requires that the valid first id
            // was not granted either.
            Assert.Throws<FormatException>(() =>
                repository.AddUserAuthorities("alice", new[] { ids[0].ToString(), "x" }));

            Assert.Empty(UserAuthorityNames("alice"));
        }
    }
}
