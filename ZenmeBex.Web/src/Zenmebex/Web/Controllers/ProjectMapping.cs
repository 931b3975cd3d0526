/*
 * Tells CsvHelper how a Project maps to a CSV row: Code, Name and Description take columns 0, 1
 * and 2, while Id, Group and Active are left out.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using ZenmeBex.Contracts.Entities;
using PagedList;
using CsvHelper;
using CsvHelper.Configuration;

namespace ZenmeBex.Web.Controllers
{
    public sealed class ProjectMapping : ClassMap<Project>
    {
        public ProjectMapping()
        {
            CreateMap();
        }

        public void CreateMap()
        {
            // Ignored members stay at their defaults on a read, so each imported row carries no
            // id, group or active flag.
            Map(m => m.Id).Ignore();
            Map(m => m.Group).Ignore();
            Map(m => m.Active).Ignore();
            Map(m => m.Code).Index(0);
            Map(m => m.Name).Index(1);
            Map(m => m.Description).Index(2);
        }
    }
}
