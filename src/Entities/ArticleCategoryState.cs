namespace DomainModel.Entities
{
    /// <summary>
    /// State of an article category, stored as an int column.
    /// </summary>
    public enum ArticleCategoryState
    {
        Enabled,
        Disabled
    }
}
