using System.Data.Linq.Mapping;

namespace DomainModel.Entities
{
    /// <summary>
    /// Mapped to Answers; each answer belongs to the question named by QuestionId.
    /// </summary>
    [Table(Name = "Answers")]
    public class Answer
    {
        #region 数据表对应属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        [Column]
        public int QuestionId { get; set; }

        #endregion
    }
}
