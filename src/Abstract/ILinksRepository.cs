using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract
{
    /// <summary>
    /// Keeps the site's links; implemented by SqlLinksRepository.
    /// </summary>
    public interface ILinksRepository
    {
        #region 维护链接

        IQueryable<Link> Links { get; }

        void Save(Link link);

        void Delete(int id);

        #endregion
    }
}
