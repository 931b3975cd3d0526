/*
 * One statistics row: how many operations of a job type happened on a date.
 */
using ZenmeBex.Contracts.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;

namespace ZenmeBex.Contracts
{
    public class PerformanceStat
    {
        public DateTime Date { get; set; }

        public JobType Operation { get; set; }

        public int OperationCount { get; set; }
    }
}
