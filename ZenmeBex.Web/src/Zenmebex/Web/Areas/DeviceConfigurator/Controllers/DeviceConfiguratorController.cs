using DSoft.Time;
using Google.Apis.Admin.Directory.directory_v1;
using Newtonsoft.Json;
using NLog;
using ZenmeBex.Contracts.Common;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Entities.Flows;
using ZenmeBex.Contracts.Entities.ViewModel;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Dao.Configuration;
using ZenmeBex.Dao.DataRepository;
using ZenmeBex.Web.App_Start;
using ZenmeBex.Web.Areas.DeviceConfigurator.Models;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Controllers.Api;
using ZenmeBex.Web.Helpers;
using ZenmeBex.Web.Helpers.Authentication;
using ZenmeBex.Web.Models;
using ZenmeBex.Web.Models.Setup;
using ZenmeBex.Web.Properties;
using ZenmeBex.Web.WebAttributes;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.NetworkInformation;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using VM = ZenmeBex.Contracts.ViewModel;

namespace ZenmeBex.Web.Areas.DeviceConfigurator.Controllers {
    public partial class DeviceConfiguratorController : ApiController {
    }
}
