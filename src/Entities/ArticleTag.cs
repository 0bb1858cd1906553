using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    /// <summary>
    /// Mapped to ArticleTags; each tag belongs to the article named by ArticleId.
    /// </summary>
    [Table(Name = "ArticleTags")]
    public class ArticleTag
    {
        #region 数据表对应属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        [Column]
        public int ArticleId { get; set; }

        #endregion
    }
}
