/*
 * Maps an article row in the Articles table for LINQ to SQL. It covers the category it belongs to,
 * its tag rows and a version column. It also reports per-field validation messages through
 * IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Web.UI;
using DomainModel.Concrete;

namespace DomainModel.Entities
{
    [Table(Name = "Articles")]
    public class Article : IDataErrorInfo
    {
        private EntityRef<ArticleCategory> _category;
        private EntitySet<ArticleTag> _articleTags;

        public Article()
        {
            // The tag set is created here so Tags is never null, even on an article built in code.
            // The category reference is a struct and starts empty without this.
            _articleTags = new EntitySet<ArticleTag>();
        }
        
        #region 数据表对应属性

        /// <summary>
        /// The database generates the key. AutoSync.OnInsert copies the new value back into Id
        /// after the insert is submitted.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }
        
        [Column]
        public string Title { get; set; }

        [Column]
        public string Body { get; set; }

        [Column]
        public int CategoryId { get; set; }

        /// <summary>
        /// The parent category is resolved from CategoryId through this foreign-key association,
        /// stored in _category.
        /// </summary>
        [Association(Name="FK_Articles_ArticleCategories", Storage="_category", 
            ThisKey="CategoryId", IsForeignKey=true)]
        public ArticleCategory Category 
        {
            get { return _category.Entity; } 
            set { _category.Entity = value; }
        }

        [Association(Name = "FK_Articles_ArticleTags", Storage = "_articleTags",
            OtherKey = "ArticleId", ThisKey = "Id")]
        public ICollection<ArticleTag> Tags 
        {
            get { return _articleTags; }
            // Assign replaces the set's contents while keeping the same EntitySet instance that
            // LINQ to SQL tracks.
            set { _articleTags.Assign(value); }
        }

        [Column]
        public string SubjectImage { get; set; }

        [Column]
        public string PostUserName { get; set; }

        [Column]
        public DateTime? PostTime { get; set; }

        [Column]
        public int? Clicks { get; set; }

        /// <summary>
        /// The database generates RowVersion on every write, and updates compare it to detect
        /// concurrent changes.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion { get; set;}
        
        #endregion

        #region Validation

        public string Error { get { return null; } }

        /// <summary>
        /// Each property name maps to one message, and null means that field is valid. Error is
        /// always null, so there is no object-level message.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Title" && string.IsNullOrEmpty(Title))
                    return "请填写标题";
                if (columnName == "Body" && string.IsNullOrEmpty(Body))
                    return "请填写正文";
                // A new article whose CategoryId is left at the default 0 fails this check.
                if (columnName == "CategoryId" && CategoryId <= 0)
                    return "请选择分类";
                return null;
            }
        }

        #endregion
    }
}
