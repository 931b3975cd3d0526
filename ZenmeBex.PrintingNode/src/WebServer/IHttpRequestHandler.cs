/*
 * Contract for code that answers an HttpListenerContext and reports its name.
 */
using System.Net;
using System.Web;

namespace ZenmeBex.PrintingNode.WebServer
{
	public interface IHttpRequestHandler
	{
		void Handle(HttpListenerContext context);
		string GetName();
	}
}
