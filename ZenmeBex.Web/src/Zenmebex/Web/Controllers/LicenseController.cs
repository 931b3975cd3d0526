using System.Web;
using System.Web.Mvc;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Rules;
using ZenmeBex.Web.Models.Setup;
using NLog;
using ZenmeBex.Web.WebAttributes;
using ZenmeBex.Web.Controllers.Api;
using ZenmeBex.Web.Helpers;
using System.Net.Http;
using System.Web.Http;
using ZenmeBex.Contracts.Common;
using ZenmeBex.Web.Helpers.AzureSubscriptions;
using NLog.Fluent;
using ZenmeBex.Dao.Helpers;
using ZenmeBex.Dao.Model;
using ZenmeBex.Dao.Model.Microsoft;
using ZenmeBex.Ipp;
using ZenmeBex.Web.Helpers.Authentication;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using i18n;
using ZenmeBex.Web.Areas.Mfp.Models;
using ZenmeBex.Web.App_Start;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Web.Http.Description;
using Newtonsoft.Json.Linq;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Controllers {
    /// <summary>
    /// Controls the license
    /// </summary>
    [WebAuthorize]
    public partial class LicenseController : Controller {
    }
}
