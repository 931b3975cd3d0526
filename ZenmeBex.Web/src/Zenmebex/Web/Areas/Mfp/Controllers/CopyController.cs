/*
 * Serves a copy's spooled print data to the device and reports progress back to it. Data hands out
 * the spool file and marks the job Processing. Logs lists a user's print copies on a device since
 * a tick count and returns a new count for the next poll. AssignDeviceId stores the device's own
 * name for a copy.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Areas.Mfp.Controllers
{
	public class PrintCopyInfo
	{
		public long Id { get; set; }
		public int IntState { get; set; }
		public string Time { get; set; }
		public string Title { get; set; }
		public string State { get; set; }
		public string Error { get; set; }

		public PrintCopyInfo(long id, string title, Contracts.Enums.CopyState intState, string state, DateTime updated, string error)
		{
			Id = id;
			IntState = (int)intState;
			// Uses the long time pattern of the current culture, for example 14:05:09.
			Time = updated.ToString("T");
			Title = title;
			State = state;
			Error = error;
		}
	}


	public class CopyController : ZenmeBex.Web.Controllers.BaseController
	{
		public ICopyRepository CopyRepository { get; set; }

		private readonly Logger _log = LogManager.GetCurrentClassLogger();

		public CopyController(ICopyRepository copyRepository)
		{
			CopyRepository = copyRepository;
		}

		public ActionResult Data(long id)
		{
			var copy = CopyRepository.Get(id);
			if (System.IO.File.Exists(copy.Job.SpoolerPath()))
			{
				// prevent duplicite printing
				copy.Job.State = JobState.Processing;
				CopyRepository.Update(copy);
				_log.Trace("Requesting data for copy {0} ({1})", copy.Job.Title, id);
				return File(copy.Job.SpoolerPath(), "application/octet-stream");
			}
			else
			{
				_log.Error("Data for job {0} ({1}) are not available", copy.Job.Id, copy.Job.SpoolerPath());
				return HttpNotFound("Data file is missing");
			}
		}

		public ActionResult Logs(double timestamp, long deviceId, long userId)
		{
			// The timestamp is a tick count like the one returned below, so each poll asks only
			// for copies started since the previous answer.
			long l = (long)timestamp;
			var date = new DateTime(l);

			var copies = CopyRepository.All().Where(e => e.Type == Contracts.Enums.JobType.Print && e.Device.Id == deviceId && e.User.Id == userId && e.Started >= date).ToList()
				.Select(e => new PrintCopyInfo(e.Id, e.Job.Title, e.State, __(e.State.ToString()), Max(e.Finished, e.Started), e.Reason));
			var result = new { timestamp = DateTime.Now.Ticks, logs = copies };
			return Json(result, JsonRequestBehavior.AllowGet);
		}

		public ActionResult AssignDeviceId(long copyId, string deviceId)
		{
			var copy = CopyRepository.Get(copyId);
			// Keeps what follows the first colon when that colon is after position 0: "job:17"
			// becomes "17", while "17" and ":17" are stored unchanged.
			copy.Name = deviceId.IndexOf(':') > 0 ? deviceId.Substring(deviceId.IndexOf(':') + 1) : deviceId;
			CopyRepository.Update(copy);
			return new EmptyResult();
		}

		private static DateTime Max(DateTime time1, DateTime time2)
		{
			return time1 > time2 ? time1 : time2;
		}
	}
}
