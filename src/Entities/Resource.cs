/*
 * Maps a stored file to a row of Resources, holding its bytes, content type and file name along
 * with a version column. It has no validation.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Web.UI;

namespace DomainModel.Entities
{
    [Table(Name = "Resources")]
    public class Resource
    {
        #region 数据表对应属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }
        
        /// <summary>
        /// The whole file is held in memory as one byte array.
        /// </summary>
        [Column]
        public byte[] FileContents { get; set; }

        [Column]
        public string ContentType { get; set; }

        [Column]
        public string FileName { get; set; }

        /// <summary>
        /// RowVersion is database-generated and compared on update.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion { get; set;}
        
        #endregion
    }
}
