/*
 * LINQ to SQL mapping of an authority row, with a database-generated key and row version, plus
 * IDataErrorInfo validation that checks only Name.
 */
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace DomainModel.Entities
{
    /// <summary>
    /// Mapped to Authorities; an authority belongs to one article category and Name must be
    /// non-empty before saving.
    /// </summary>
    [Table(Name = "Authorities")]
    public class Authority : IDataErrorInfo
    {
        #region 数据表对应属性

        /// <summary>
        /// AutoSync on insert copies the generated key back into Id after SubmitChanges; the tests
        /// read it right after Save.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public int ArticleCategoryId { get; set; }

        /// <summary>
        /// IsVersion makes LINQ to SQL compare this value on update and delete, and the database
        /// supplies it.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion { get; set;}

        #endregion

        #region Validation

        /// <summary>
        /// Always null: only per-field errors are reported.
        /// </summary>
        public string Error { get { return null; } }

        public string this[string columnName]
        {
            get
            {
                // Any other column name, ArticleCategoryId included, gives null, so a category id
                // of 0 passes.
                if (columnName == "Name" && string.IsNullOrEmpty(Name))
                    return "请填写权限名称";
                return null;
            }
        }

        #endregion
    }
}
