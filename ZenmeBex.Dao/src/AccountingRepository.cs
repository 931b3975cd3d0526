/*
 * Builds the accounting statistics report and loads accounting rows together with their related
 * copy data. Statistics starts from one SQL template and swaps each bracketed placeholder for a
 * filter clause or removes it. It then binds the matching parameters and lets Entity Framework map
 * the result columns onto AccObj by name. All widens every query with the copy, device, job, user,
 * department and credential navigation properties.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Dao
{
    public class AccountingRepository : BaseRepository<Accounting>, IAccountingRepository
    {
        /// <summary>
        /// Groups accounting rows per user, project, device, format, calendar day and copy type,
        /// and sums impressions, sheets and price; both date bounds are inclusive. Copies without a
        /// project are kept with a null Project because that join is outer. Each bracketed token
        /// sits at the end of a join condition, so a filter can be appended there as an extra AND.
        /// </summary>
        private const string Sql = @"SELECT 
CAST(Copies.Finished AS DATE) as [Date],
MIN(Projects.Code) AS Project,
Copies.[Type] AS Operation,
COUNT(Copies.Id) AS OperationCount,

Users.Id AS UserId,
MIN(c.Value) AS [Login],
ISNULL(MIN(Users.Name), '') + ' ' + ISNULL(MIN(Users.Surname), '') AS Name,
MIN(Departments.Title) AS Department,

Devices.Id AS DeviceId, 
MIN(Devices.Name) AS DeviceName,
MIN(Devices.Location) AS Location, 
MIN(Devices.Ip) AS Ip, 
MIN(Devices.SerialNumber) AS SerialNumber, 
Accountings.[Format] AS [Format],
SUM(Accountings.BlackwhiteImpression) AS Bw,
SUM(Accountings.ReducedColourImpression) AS Reduced, 
SUM(Accountings.StandardColourImpression) AS Standard,
SUM(Accountings.Sheets) AS Sheets,
SUM(Accountings.Price) AS Price

FROM     [dbo].[Accountings]
INNER JOIN [dbo].[Copies] ON Accountings.Copy_Id = Copies.Id
INNER JOIN [dbo].[Devices] ON Copies.Device_Id = Devices.Id [DEVICE_FILTER]
INNER JOIN [dbo].[Users] ON Copies.[User_Id] = Users.Id [USER_FILTER]
INNER JOIN [dbo].[Departments] ON Users.Department_Id = Departments.Id [DEPARTMENT_FILTER]
LEFT OUTER JOIN (SELECT User_Id, MIN(Value) AS Value From Credentials WHERE Credentials.Type = 0 GROUP BY User_Id) c ON c.[User_Id] = Users.Id
LEFT OUTER JOIN Projects ON Copies.[Project_Id] = Projects.Id [PROJECT_FILTER]
WHERE (Copies.Finished >= @from) AND (Copies.Finished <= @to)
GROUP BY Users.Id, Projects.Id, Devices.Id, Accountings.[Format], CAST(Copies.Finished AS DATE), Copies.[Type]
ORDER BY Date";

        public AccountingRepository(ZenmeBexDbContext context) : base(context)
        {
        }

        /// <summary>
        /// The caller's includes come first, then the fixed ones; Credentials is added through a
        /// separate Include call after the base query is built.
        /// </summary>
        public override IQueryable<Accounting> All(params Expression<Func<Accounting, IBaseEntity>>[] includes)
        {
            return base.All(AddToIncludes(includes,
                e => e.Copy, e => e.Copy.Device, e => e.Copy.Job, e => e.Copy.User, e => e.Copy.User.Department))
                .Include(e => e.Copy.User.Credentials);
        }

        public IList<AccObj> Statistics(AccFilter filter)
        {
            string sql = Sql;
            var parameters = new List<SqlParameter>
            {
                new SqlParameter("from", filter.From),
                new SqlParameter("to", filter.To)
            };
            // The user filter wins over the department filter. With UserId 5 and DepartmentId 3,
            // only the Users.Id clause is added, and the department placeholder is blanked further
            // down.
            if (filter.UserId > 0)
            {
                sql = sql.Replace("[USER_FILTER]", "AND Users.Id = @userid");
                parameters.Add(new SqlParameter("userid", filter.UserId));
            }
            else if (filter.DepartmentId > 0)
            {
                sql = sql.Replace("[DEPARTMENT_FILTER]", "AND Departments.Id = @deptartmentid");
                parameters.Add(new SqlParameter("deptartmentid", filter.DepartmentId));
            }
                
            // The device id likewise takes precedence over location; a null or empty Location adds
            // no clause.
            if (filter.DeviceId > 0)
            {
                sql = sql.Replace("[DEVICE_FILTER]", "AND Devices.Id = @deviceid");
                parameters.Add(new SqlParameter("deviceid", filter.DeviceId));
            }
            else if (!string.IsNullOrEmpty(filter.Location))
            {
                sql = sql.Replace("[DEVICE_FILTER]", "AND Devices.Location = @location");
                parameters.Add(new SqlParameter("location", filter.Location));
            }

            if (filter.ProjectId > 0)
            {
                // Projects is a LEFT join by default, so it is made an inner join here; the rows of
                // other projects are then removed, not only blanked.
                sql = sql.Replace("LEFT OUTER JOIN Projects ON Copies.[Project_Id] = Projects.Id [PROJECT_FILTER]",
                    "INNER JOIN Projects ON Copies.[Project_Id] = Projects.Id AND Projects.Id = @projectid");
                parameters.Add(new SqlParameter("projectid", filter.ProjectId));
            }

            // Every placeholder left unused is removed here, so the text sent to the server never
            // contains a bracketed token.
            sql = sql.Replace("[USER_FILTER]", string.Empty)
                .Replace("[DEPARTMENT_FILTER]", string.Empty)
                .Replace("[DEVICE_FILTER]", string.Empty)
                .Replace("[PROJECT_FILTER]", string.Empty);

            // Runs as a raw query, and the results are materialised into a list before returning.
            return Context.Database.SqlQuery<AccObj>(sql, parameters.ToArray()).ToList();
        }
    }
}
