using System.Web;
using System.Web.UI;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// The start: ASP.NET calls this handler for UID02812A.aspx (registered in Web.config); it
	/// creates the page controller and runs one request through it.
	/// </summary>
	public class UID02812AHandler : IHttpHandler
	{
		public bool IsReusable
		{
			get { return false; }
		}

		public void ProcessRequest(HttpContext objHttpContext)
		{
			UID02812AUI objUID02812AUI = new UID02812AUI();
			objUID02812AUI.OnInit(objHttpContext);
			objUID02812AUI.Process();
			objUID02812AUI.Render(new HtmlTextWriter(objHttpContext.Response.Output));
		}
	}
}
