/*
 * Maps a row of Questions for LINQ to SQL. It covers an optional category, its answers, a nullable
 * state and a version column, with per-field validation through IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Web.UI;
using DomainModel.Concrete;
using DomainModel.Abstract;

namespace DomainModel.Entities
{
    [Table(Name = "Questions")]
    public class Question : IDataErrorInfo
    {
        private EntityRef<QuestionCategory> _category;
        private EntitySet<Answer> _answers;

        public Question()
        {
            // Only the answer set needs creating here. The category reference is a struct and
            // starts empty.
            _answers = new EntitySet<Answer>();
        }

        #region 数据表对应属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }
        
        [Column]
        public string Title { get; set; }

        [Column]
        public string Body { get; set; }

        /// <summary>
        /// CategoryId is nullable, so a question can have no category row.
        /// </summary>
        [Column]
        public int? CategoryId { get; set; }

        /// <summary>
        /// The category is resolved from CategoryId, and it is null when CategoryId is null.
        /// </summary>
        [Association(Name = "FK_Question_QuestionCategories", Storage = "_category",
            ThisKey = "CategoryId", IsForeignKey = true)]
        public QuestionCategory Category
        {
            get { return _category.Entity; }
            set { _category.Entity = value; }
        }

        [Column]
        public string PostUserName { get; set; }

        [Column]
        public DateTime? PostTime { get; set; }

        [Column]
        public QuestionState? State { get; set; }

        /// <summary>
        /// The answers are rows whose QuestionId equals this Id.
        /// </summary>
        [Association(Name = "FK_Questions_Answers", Storage = "_answers",
            OtherKey = "QuestionId", ThisKey = "Id")]
        public ICollection<Answer> Answers
        {
            get { return _answers; }
            set { _answers.Assign(value); }
        }

        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion { get; set;}

        #endregion

        #region Validation

        public string Error { get { return null; } }

        /// <summary>
        /// Each property name maps to a message, and null means that field passes.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Title" && string.IsNullOrEmpty(Title))
                    return "请填写标题";
                // With a nullable CategoryId, the lifted comparison null <= 0 is false, so a
                // question with no category passes. 0 or -1 fails.
                if (columnName == "CategoryId" && CategoryId <= 0)
                    return "请选择分类";
                if (columnName == "Body" && string.IsNullOrEmpty(Body))
                    return "请填写正文";
                return null;
            }
        }

        #endregion
    }
}
