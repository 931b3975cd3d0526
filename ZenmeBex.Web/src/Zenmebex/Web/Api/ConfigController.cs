/*
 * Returns the injected configuration object unchanged to callers who pass the HTTPS authorization
 * check.
 */
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Dao;
using ZenmeBex.Web.Controllers;
using ZenmeBex.Web.Helpers;
using System.Web.Http;

namespace ZenmeBex.Web.Api {
	[Helpers.HttpsAuthorize]
	public class ConfigController : ApiController {
		public Config Config { get; set; }

		public ConfigController(Config config) {
			Config = config;
		}

		public Config Get() {
			return Config;
		}
	}
}
