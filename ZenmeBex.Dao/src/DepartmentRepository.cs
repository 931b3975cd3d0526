/*
 * Saves departments through ActiveRepository, rejecting a title that another active department
 * already holds by throwing NotUniqueException, and lists departments together with a count of
 * their users who are not deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class DepartmentRepository : ActiveRepository<Department>, IDepartmentRepository
    {
        public DepartmentRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        public override void Update(Department item)
        {
            // Titles must be unique among active departments.
            if (All().FirstOrDefault(e => e.Active && e.Title == item.Title && e.Id != item.Id) == null)
                base.Update(item);
            else
            {
                string dupe = item.Title;
                // A new department with Id 0 is left as is; an existing one is marked Unchanged so
                // that a later SaveChanges does not write the rejected title.
                if (item.Id != 0)
                    Context.Entry(item).State = System.Data.Entity.EntityState.Unchanged;
                throw new NotUniqueException("Title", dupe);
            }
        }

        /// <summary>
        /// Active departments, each with the number of its users that are not deleted.
        /// </summary>
        public IList<DepartmentWithCount> AllWithCount()
        {
            // The user count is part of the same query, and a user whose DeletedAt lies in the
            // future is still counted.
            return All().Select(e => new DepartmentWithCount
            {
                Id = e.Id,
                Title = e.Title,
                Active = e.Active,
                Count = Context.Users.Count(u => u.Department.Id == e.Id && (u.DeletedAt == null || u.DeletedAt > DateTime.Now))
            }).ToList();
        }
    }
}
