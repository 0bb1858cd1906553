/*
 * Round-trips the entity mappings through a plain DataContext, with no repository and so no
 * validation. A category tree with an article, a question with its category, and a binary resource
 * are inserted. A new context then reloads them and follows each association in both directions.
 */
using System;
using System.Data.Linq;
using System.Linq;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class MappingTests
    {
        private readonly string _connectionString = TestDatabase.Create();

        [Fact]
        public void StoresAndLoadsArticlesQuestionsAndResources()
        {
            var context = new DataContext(_connectionString);
            var root = new ArticleCategory { Name = "根", IsHot = false };
            var child = new ArticleCategory { Name = "子", Parent = root, State = ArticleCategoryState.Disabled };
            var article = new Article { Title = "标题", Body = "正文", Category = child, PostTime = new DateTime(2026, 1, 2) };
            var question = new Question { Title = "问题", Body = "正文", State = QuestionState.Solved,
                                          Category = new QuestionCategory { Name = "分类" } };
            // The categories are not inserted directly; SubmitChanges picks them up through the
            // references from the article and the question.
            context.GetTable<Article>().InsertOnSubmit(article);
            context.GetTable<Question>().InsertOnSubmit(question);
            context.GetTable<Resource>().InsertOnSubmit(new Resource
            {
                FileName = "a.png", ContentType = "image/png", FileContents = new byte[] { 1, 2, 3 }
            });
            // Without this first submit, article.Id and question.Id would still be 0 when read
            // below.
            context.SubmitChanges();
            // The tag and answer sides hold only the key, so children carry their parent's Id.
            article.Tags.Add(new ArticleTag { ArticleId = article.Id });
            article.Tags.Add(new ArticleTag { ArticleId = article.Id });
            question.Answers.Add(new Answer { QuestionId = question.Id });
            context.SubmitChanges();

            // A new context, so the checks read from the database and not from the first context's
            // cached objects.
            context = new DataContext(_connectionString);
            var loadedChild = context.GetTable<ArticleCategory>().Single(c => c.Name == "子");
            Assert.Equal("根", loadedChild.Parent.Name);
            Assert.False(loadedChild.Parent.IsHot);
            Assert.Equal(ArticleCategoryState.Disabled, loadedChild.State);
            Assert.Equal("子", loadedChild.Parent.Children.Single().Name);
            var loadedArticle = loadedChild.Articles.Single();
            Assert.Equal(new DateTime(2026, 1, 2), loadedArticle.PostTime);
            Assert.Equal(2, loadedArticle.Tags.Count);
            // The same instance, because one context returns a single object per key.
            Assert.Same(loadedChild, loadedArticle.Category);

            var loadedQuestion = context.GetTable<Question>().Single();
            Assert.Equal("分类", loadedQuestion.Category.Name);
            Assert.Equal(QuestionState.Solved, loadedQuestion.State);
            Assert.Equal(loadedQuestion.Id, loadedQuestion.Answers.Single().QuestionId);
            Assert.Same(loadedQuestion, loadedQuestion.Category.Questions.Single());

            // Assert.Equal compares the arrays by content.
            Assert.Equal(new byte[] { 1, 2, 3 }, context.GetTable<Resource>().Single().FileContents);
        }
    }
}
