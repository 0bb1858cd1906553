/*
 * Maps a row of the Links table with a title, a URL and a version column. Both text fields are
 * validated through IDataErrorInfo.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Web.UI;
using System.ComponentModel;
using DomainModel.Concrete;

namespace DomainModel.Entities
{
    [Table(Name = "Links")]
    public class Link : IDataErrorInfo
    {
        #region 数据表对应属性

        /// <summary>
        /// The key is database-generated and copied back after an insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }
        
        [Column]
        public string Title { get; set; }

        [Column]
        public string Url { get; set; }

        /// <summary>
        /// RowVersion is regenerated by the database and compared on update to catch concurrent
        /// edits.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion { get; set;}
        
        #endregion

        #region Validation

        public string Error { get { return null; } }

        /// <summary>
        /// A missing Title or Url yields that field's message. Any other column, or a filled field,
        /// yields null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Title" && string.IsNullOrEmpty(Title))
                    return "请填写链接名称";
                if (columnName == "Url" && string.IsNullOrEmpty(Url))
                    return "请填写链接地址";
                return null;
            }
        }

        #endregion
    }
}
