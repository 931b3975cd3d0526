/*
 * Entity contract that adds a nullable DeletedAt timestamp to the base Id.
 */
using System;

namespace ZenmeBex.Contracts.Entities
{
    public interface IPersistentEntity : IBaseEntity
    {
        DateTime? DeletedAt { get; set; }
    }
}
