// Stand-in for WebMatrix.WebData, which no registry serves here: only the two members the account block calls.
using System.Web;

namespace WebMatrix.WebData
{
    public static class WebSecurity
    {
        public static bool IsAuthenticated
        {
            get { return HttpContext.Current.Request.IsAuthenticated; }
        }

        public static string CurrentUserName
        {
            get { return HttpContext.Current.User.Identity.Name; }
        }
    }
}
