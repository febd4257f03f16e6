/*
 * HTML-encodes text so characters such as < and & display literally.
 */
using System.Web;

namespace EvreTix.Common
{
    public class BaseClass
    {
        public static string CheckInjection(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }
    }
}
