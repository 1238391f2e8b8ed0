/*
 * Renders the account summary block as an HTML fragment, writing it piece by piece to the writer
 * that the returned HelperResult receives. Signed-in users see their name and Logout and Cart
 * links, plus an administration link if they hold the "admin" role. Anonymous visitors see Login
 * and Register links instead. Link targets come from Href, which resolves "~" paths against the
 * application root.
 */
namespace ASP
{
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using WebMatrix.Data;
    using WebMatrix.WebData;

    public class MembershipHelpers : System.Web.WebPages.HelperPage
    {
/// <summary>
/// Nothing is written when this is called. The lambda runs only when the HelperResult is rendered,
/// so the authentication and role checks use the request state at render time.
/// </summary>
public static System.Web.WebPages.HelperResult AccountSummary()
{
    return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

WriteLiteralTo(__razor_helper_writer, "<div");

WriteLiteralTo(__razor_helper_writer, " id=\"accountSummary\"");

WriteLiteralTo(__razor_helper_writer, ">\r\n");

    // Both branches write a single paragraph inside the same accountSummary div, so the outer tags
    // stay balanced whichever branch runs.
    if (WebSecurity.IsAuthenticated)
    {

WriteLiteralTo(__razor_helper_writer, "<p>\r\nWelcome   <a");

WriteLiteralTo(__razor_helper_writer, " href=\"");

                   WriteTo(__razor_helper_writer, "#");

WriteLiteralTo(__razor_helper_writer, "\"");

WriteLiteralTo(__razor_helper_writer, ">");

                                          // The user name goes through WriteTo rather than
                                          // WriteLiteralTo, so it is HTML-encoded instead of being
                                          // emitted as raw markup.
                                          WriteTo(__razor_helper_writer, WebSecurity.CurrentUserName);

WriteLiteralTo(__razor_helper_writer, "</a> |\r\n<a");

WriteLiteralTo(__razor_helper_writer,  " href=\"");

                        WriteTo(__razor_helper_writer, Href("~/Logout"));

WriteLiteralTo(__razor_helper_writer, "\"");

WriteLiteralTo(__razor_helper_writer, ">Logout</a> | <a");

WriteLiteralTo(__razor_helper_writer,  " href=\"");

                                                 WriteTo(__razor_helper_writer, Href("~/Cart"));

WriteLiteralTo(__razor_helper_writer, "\"");

WriteLiteralTo(__razor_helper_writer, ">Cart</a>\r\n");

         // The role check is keyed by the current user name and sits inside the authenticated
         // branch. The admin link therefore appears only for a signed-in user in the "admin" role,
         // before the paragraph closes.
         if (Roles.IsUserInRole(WebSecurity.CurrentUserName, "admin"))
        {

WriteLiteralTo(__razor_helper_writer, "            ");

WriteLiteralTo(__razor_helper_writer, "\r\n|       <a");

WriteLiteralTo(__razor_helper_writer,  " href=\"");

                            WriteTo(__razor_helper_writer, Href("~/Admin/MainPage.cshtml"));

WriteLiteralTo(__razor_helper_writer, "\"");

WriteLiteralTo(__razor_helper_writer, ">Page Administration</a>\r\n        ");

WriteLiteralTo(__razor_helper_writer, " \r\n");

        }

WriteLiteralTo(__razor_helper_writer, "</p>\r\n");

    }
    else
    {

WriteLiteralTo(__razor_helper_writer, "<p>\r\n<a");

WriteLiteralTo(__razor_helper_writer,  " href=\"");

            WriteTo(__razor_helper_writer, Href("~/Login"));

WriteLiteralTo(__razor_helper_writer, "\"");

WriteLiteralTo(__razor_helper_writer, ">Login</a> |\r\n<a");

WriteLiteralTo(__razor_helper_writer,  " href=\"");

                WriteTo(__razor_helper_writer, Href("~/Register"));

WriteLiteralTo(__razor_helper_writer, "\"");

WriteLiteralTo(__razor_helper_writer, ">Register</a>\r\n</p>\r\n");

    }

WriteLiteralTo(__razor_helper_writer, "</div>\r\n");

});
}

        /// <summary>
        /// Lets static helper code reach the running HttpApplication through the current request
        /// Context.
        /// </summary>
        protected static System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
    }
}
