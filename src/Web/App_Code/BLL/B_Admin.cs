/*
 * Redirects an unauthenticated request to the forms-authentication login URL, passing the current
 * raw URL, URL-encoded, as ReturnUrl.
 */
using System.Web;
using System.Web.Security;

namespace EvreTix.BLL
{
    public class B_Admin
    {
        public static void CheckIsLogged()
        {
            HttpContext context = HttpContext.Current;
            if (!context.User.Identity.IsAuthenticated)
            {
                context.Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(context.Request.RawUrl));
            }
        }
    }
}
