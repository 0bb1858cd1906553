/*
 * Maps a row of QuestionCategories, holding the questions that point at it through CategoryId.
 * Name is its only validated field.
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
    [Table(Name = "QuestionCategories")]
    public class QuestionCategory : IDataErrorInfo
    {
        private EntitySet<Question> _questions;

        public QuestionCategory()
        {
            // The question set is created here, so Questions is never null.
            _questions = new EntitySet<Question>();
        }
             
        #region 数据表对应属性

        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int Id { get; set; }

        /// <summary>
        /// This is the other side of Question.Category: questions whose CategoryId equals this Id.
        /// </summary>
        [Association(Name = "FK_QuestionCategories_Questions", Storage = "_questions",
            OtherKey = "CategoryId", ThisKey = "Id")]
        public ICollection<Question> Questions
        {
            get { return _questions; }
            // Assign swaps the contents but keeps the tracked EntitySet instance.
            set { _questions.Assign(value); }
        }

        [Column]
        public string Name { get; set; }

        /// <summary>
        /// The database regenerates RowVersion on each write, and it is used to detect conflicting
        /// updates.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true)]
        public byte[] RowVersion { get; set;}
        
        #endregion

        #region Validation

        public string Error { get { return null; } }

        public string this[string columnName]
        {
            get
            {
                // An empty Name returns a message. Any other column returns null.
                if (columnName == "Name" && string.IsNullOrEmpty(Name))
                    return "请填写分类";
                return null;
            }
        }

        #endregion
    }
}
