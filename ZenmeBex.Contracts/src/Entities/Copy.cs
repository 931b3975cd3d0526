/*
 * Records one copy or scan run on a device by a user: where, when, in what state, with one
 * Accounting per paper format in Accountings. Price and HasAccountingInfo both aggregate over
 * those accountings, so they reflect whatever each Accounting last computed in ApplyPricelist.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
    public class Copy:IBaseEntity
    {
        #region Properties

        public long Id { get; set; }

        public Job Job { get; set; }

        public Device Device { get; set; }

        public User User { get; set; }

        public DateTime Started { get; set; }

        public DateTime Finished { get; set; }

        public CopyState State { get; set; }

        public String Reason { get; set; }
        
        public String Name { get; set; }
        
        public String Title { get; set; } 

        public Int64 Owner { get; set; }

        public String JobOwner { get; set; }

        public JobType Type { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Shared placeholder whose Device, Job and User are those types' own Empty instances; the
        /// parameterless Accounting constructor points every new accounting here.
        /// </summary>
        public static Copy Empty = new Copy
        {
            Device = Device.Empty,
            Job = Job.Empty,
            User = User.Empty
        };

        #endregion

        #region Navigation Property

        public IList<Accounting> Accountings { get; set; }

        #endregion

        public Project Project { get; set; }

        public Copy()
        {
            Accountings = new List<Accounting>();
            // Finished starts at a fixed past time rather than DateTime.MinValue, so Date returns
            // Started once Started is set later than it.
            Finished = new DateTime(2000, 1, 1);
        }

        #region Computed properties

        public decimal Price { get { return Accountings.Sum(e => e.Price); } }

        public DateTime Date
        {
            get
            {
                if (Finished >= Started) {
                    return Finished;
                }
                return Started;
            }
        }

        #endregion

        public bool HasAccountingInfo()
        {
            // No accountings, or sheet counts that sum to zero, give false.
            return Accountings.Sum(e => e.Sheets) > 0;
        }
    }
}
