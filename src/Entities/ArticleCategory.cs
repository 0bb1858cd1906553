/*
 * Maps a row of ArticleCategories. It holds the articles in the category and a self-referencing
 * parent/child tree joined on ParentId, and it validates only Name through IDataErrorInfo.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Web.UI;
using DomainModel.Concrete;

namespace DomainModel.Entities
{
    [Table(Name = "ArticleCategories")]
    public class ArticleCategory : IDataErrorInfo
    {
        private EntitySet<Article> _articles;
        private EntityRef<ArticleCategory> _parent;
        private EntitySet<ArticleCategory> _children;

        public ArticleCategory()
        {
            // All three association fields are created here, so the collections are never null on
            // a category built in code.
            _articles = new EntitySet<Article>();
            _parent = new EntityRef<ArticleCategory>();
            _children = new EntitySet<ArticleCategory>();
        }

        #region 数据表对应属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        /// <summary>
        /// This is the inverse of Article.Category: articles whose CategoryId equals this Id.
        /// </summary>
        [Association(Name = "FK_Articles_ArticleCategories", Storage = "_articles",
            OtherKey = "CategoryId", ThisKey = "Id")]
        public ICollection<Article> Articles
        {
            get { return _articles; }
            set { _articles.Assign(value); }
        }

        /// <summary>
        /// ParentId is nullable, so a category can exist with no parent row.
        /// </summary>
        [Column]
        public int? ParentId { get; set; }

        /// <summary>
        /// The parent is loaded by matching this row's ParentId to another category's Id.
        /// </summary>
        [Association(Name="FK_ArticleCategories_ArticleCategories_Parent", Storage="_parent", 
            ThisKey="ParentId", IsForeignKey=true)]
        public ArticleCategory Parent
        {
            get { return _parent.Entity; }
            set { _parent.Entity = value; }
        }

        /// <summary>
        /// The children are the categories whose ParentId equals this Id, the other side of Parent.
        /// </summary>
        [Association(Name = "FK_ArticleCategories_ArticleCategories_Children", Storage = "_children",
            OtherKey = "ParentId", ThisKey = "Id")]
        public ICollection<ArticleCategory> Children
        {
            get { return _children; }
            set { _children.Assign(value); }
        }

        [Column]
        public string Name { get; set; }

        /// <summary>
        /// The enum is stored in a column of its own.
        /// </summary>
        [Column]
        public ArticleCategoryState State { get; set; }

        [Column]
        public bool? IsHot { get; set; }

        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion { get; set;}
        
        #endregion

        #region Validation

        public string Error { get { return null; } }

        public string this[string columnName]
        {
            get
            {
                // Name is the only field checked here. Every other column name returns null.
                if (columnName == "Name" && string.IsNullOrEmpty(Name))
                    return "请填写分类";
                return null;
            }
        }

        #endregion
    }
}
