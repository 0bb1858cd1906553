/*
 * Checks each entity's IDataErrorInfo indexer: empty entities give the expected message for each
 * field, and filled ones give null.
 */
using System.ComponentModel;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// Arguments come in pairs, a field name and then its expected message, with null meaning
        /// the field is valid.
        /// </summary>
        private static void AssertMessages(IDataErrorInfo entity, params string[] fieldsAndMessages)
        {
            for (int i = 0; i < fieldsAndMessages.Length; i += 2)
                Assert.Equal(fieldsAndMessages[i + 1], entity[fieldsAndMessages[i]]);
        }

        [Fact]
        public void EmptyEntitiesGiveTheirMessagesAndFilledOnesNone()
        {
            AssertMessages(new Article(), "Title", "请填写标题", "Body", "请填写正文", "CategoryId", "请选择分类");
            AssertMessages(new ArticleCategory(), "Name", "请填写分类");
            // CategoryId is set to 0 explicitly and must still count as no category chosen.
            AssertMessages(new Question { CategoryId = 0 },
                           "Title", "请填写标题", "Body", "请填写正文", "CategoryId", "请选择分类");
            AssertMessages(new QuestionCategory(), "Name", "请填写分类");
            AssertMessages(new Link(), "Title", "请填写链接名称", "Url", "请填写链接地址");
            AssertMessages(new Authority(), "Name", "请填写权限名称");

            AssertMessages(new Article { Title = "t", Body = "b", CategoryId = 1 },
                           "Title", null, "Body", null, "CategoryId", null);
            AssertMessages(new ArticleCategory { Name = "n" }, "Name", null);
            AssertMessages(new Question { Title = "t", Body = "b", CategoryId = 1 },
                           "Title", null, "Body", null, "CategoryId", null);
            AssertMessages(new QuestionCategory { Name = "n" }, "Name", null);
            AssertMessages(new Link { Title = "t", Url = "u" }, "Title", null, "Url", null);
            // Authority validates only Name, so ArticleCategoryId left at 0 is not checked.
            AssertMessages(new Authority { Name = "n" }, "Name", null);
        }
    }
}
