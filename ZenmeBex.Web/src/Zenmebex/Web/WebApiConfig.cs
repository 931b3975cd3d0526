/*
 * Sets up Web API with attribute routes plus the api/{controller}/{id} route, XML output written
 * by XmlSerializer, and PreferXmlNegotiator.
 */
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Xml;

namespace ZenmeBex.Web
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API configuration and services

            // Web API routes
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
            // XmlSerializer replaces the default DataContractSerializer, and each document keeps
            // its XML declaration.
            config.Formatters.XmlFormatter.UseXmlSerializer = true;
            config.Formatters.XmlFormatter.WriterSettings.OmitXmlDeclaration = false;
            config.Formatters.XmlFormatter.WriterSettings.ConformanceLevel = ConformanceLevel.Document;
            // This makes /api/hp paths always answer with XML.
            config.Services.Replace(typeof(IContentNegotiator), new PreferXmlNegotiator());
        }
    }
}
