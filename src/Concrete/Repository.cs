using System;
using System.ComponentModel;
using System.Linq;

namespace DomainModel.Concrete
{
    /// <summary>
    /// Base of the repositories: checks an entity's fields before anything is submitted.
    /// </summary>
    public abstract class Repository
    {
        /// <summary>
        /// Reads the entity's indexer for each named field and throws with every failing field's
        /// message, so an invalid entity is never submitted.
        /// </summary>
        protected void EnsureValid(IDataErrorInfo validatable, params string[] properties)
        {
            var errors = properties.Select(p => validatable[p])
                                   .Where(e => e != null)
                                   .ToArray();
            if (errors.Any())
                throw new InvalidOperationException(string.Join(Environment.NewLine, errors));
        }
    }
}
