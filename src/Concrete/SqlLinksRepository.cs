/*
 * Stores and deletes Link rows through a LinksRepository-owned DataContext. Save checks Title and
 * Url, then inserts or updates depending on Id, and each write submits immediately.
 */
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
    public class SqlLinksRepository : Repository, ILinksRepository
    {
        private Table<Link> _links;

        public SqlLinksRepository(string connectionString)
        {
            DataContext context = new DataContext(connectionString);
            _links = context.GetTable<Link>();
        }

        #region 维护链接

        public IQueryable<Link> Links
        {
            get { return _links; }
        }

        public void Save(Link link)
        {
            // Title and Url are checked before anything is queued.
            EnsureValid(link, "Title", "Url");
            // An Id of 0 marks a new link. Any other value attaches the link as a modified copy of
            // an existing row.
            if (link.Id == 0)
            {
                _links.InsertOnSubmit(link);
            }
            else
            {
                _links.Attach(link, true);
            }
            _links.Context.SubmitChanges();
        }

        public void Delete(int id)
        {
            // FirstOrDefault yields null when no link has this id.
            var link = _links
                     .Where(l => l.Id == id)
                     .FirstOrDefault();
            _links.DeleteOnSubmit(link);
            _links.Context.SubmitChanges();
        }

        #endregion
    }
}
