/*
 * Checks SqlLinksRepository in three ways: the round trip of saving, editing and deleting links;
 * validation that refuses a link without a title and stores nothing; and the row-version check
 * that rejects saving an outdated copy.
 */
using System;
using System.Data.Linq;
using System.Linq;
using DomainModel.Concrete;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class LinksRepositoryTests
    {
        private readonly string _connectionString = TestDatabase.Create();

        [Fact]
        public void SavesListsEditsAndDeletesLinks()
        {
            var repository = new SqlLinksRepository(_connectionString);
            var link = new Link { Title = "首页", Url = "http://a.example/" };
            repository.Save(link);
            repository.Save(new Link { Title = "其他", Url = "http://b.example/" });

            var edited = new SqlLinksRepository(_connectionString).Links.Single(l => l.Id == link.Id);
            edited.Title = "新首页";
            new SqlLinksRepository(_connectionString).Save(edited);
            // In a fresh database the second link got the next generated id, so this deletes it
            // and leaves only the edited first link.
            new SqlLinksRepository(_connectionString).Delete(link.Id + 1);

            var links = new SqlLinksRepository(_connectionString).Links.ToList();
            Assert.Equal("新首页", links.Single().Title);
            Assert.Equal("http://a.example/", links.Single().Url);
        }

        [Fact]
        public void InvalidLinkIsRefusedWithTheMessagesAndNothingSaved()
        {
            var repository = new SqlLinksRepository(_connectionString);

            // ThrowsAny accepts any exception type; only the title message may appear, since Url
            // is filled.
            var error = Assert.ThrowsAny<Exception>(() => repository.Save(new Link { Url = "http://a.example/" }));

            Assert.Contains("请填写链接名称", error.Message);
            Assert.DoesNotContain("请填写链接地址", error.Message);
            Assert.Empty(new SqlLinksRepository(_connectionString).Links);
        }

        [Fact]
        public void StaleCopyIsRefusedAndTheNewerRowStays()
        {
            new SqlLinksRepository(_connectionString).Save(new Link { Title = "首页", Url = "http://a.example/" });
            var first = new SqlLinksRepository(_connectionString).Links.Single();
            // Both copies are loaded by separate repositories before the edit, so both carry the
            // same row version.
            var stale = new SqlLinksRepository(_connectionString).Links.Single();
            first.Title = "新首页";
            new SqlLinksRepository(_connectionString).Save(first);

            stale.Title = "旧首页";
            // The stale copy still holds the old row version, so LINQ to SQL finds the row changed
            // and raises ChangeConflictException.
            Assert.Throws<ChangeConflictException>(() => new SqlLinksRepository(_connectionString).Save(stale));

            Assert.Equal("新首页", new SqlLinksRepository(_connectionString).Links.Single().Title);
        }
    }
}
