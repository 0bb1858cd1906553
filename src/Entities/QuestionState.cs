namespace DomainModel.Entities
{
    /// <summary>
    /// State of a question, stored as an int column.
    /// </summary>
    public enum QuestionState
    {
        Unsolved,
        Solved
    }
}
