/*
 * Runs the site's pages inside a separate ASP.NET application domain, built once from a temporary
 * copy of src and shared by all tests. Site is MarshalByRefObject so its calls cross into that
 * domain: Ticket makes a forms authentication cookie, and Send runs a Request through HttpRuntime
 * and returns the response text. The ref cookie carries any cookie a response sets into the next
 * call, so consecutive calls act as one visitor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.Security;
using Xunit;

public class SiteTest
{
    // Serves a temporary copy of src/ in its own application domain.
    static readonly Lazy<Site> Host = new Lazy<Site>(() =>
    {
        string dir = Path.GetTempPath() + Guid.NewGuid(), here = AppDomain.CurrentDomain.BaseDirectory;
        Process.Start("cp", $"-r {here}/../../../../src {dir}").WaitForExit();
        File.Delete(dir + "/App_Data/aspnetdb.sqlite");
        // The hosting runtime loads Site from the application's bin folder, so the test assembly
        // must be there.
        File.Copy(here + "/Tests.dll", dir + "/bin/Tests.dll");
        return (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", dir);
    });

    [Fact]
    public void AccountSummaryShowsLinksByUserAndRole()
    {
        string cookie = null;
        string guest = Host.Value.Send("Default", ref cookie, null);
        Assert.Contains("href=\"/Login\"", guest);
        Assert.Contains("href=\"/Register\"", guest);
        Assert.DoesNotContain("Logout", guest);

        cookie = Host.Value.Ticket("Ann&Co", false);
        string user = Host.Value.Send("Default", ref cookie, null);
        // The name Ann&Co checks that the page HTML-encodes the user name.
        Assert.Contains(">Ann&amp;Co</a>", user);
        Assert.Contains("href=\"/Logout\"", user);
        Assert.Contains("href=\"/Cart\"", user);
        Assert.DoesNotContain("Administration", user);

        cookie = Host.Value.Ticket("Bob", true);
        Assert.Contains("href=\"/Admin/MainPage.cshtml\">Page Administration", Host.Value.Send("Default", ref cookie, null));
    }

    [Fact]
    public void CartPageKeepsOneVisitorsEntries()
    {
        string cookie = null;
        Host.Value.Send("Cart", ref cookie, "productID=1&name=Tea&description=Green&price=2.50");
        Host.Value.Send("Cart", ref cookie, "productID=2&name=Jam&description=Plum&price=1.25");
        string page = Host.Value.Send("Cart", ref cookie, "remove=0");
        Assert.DoesNotContain("Tea", page);
        Assert.Contains("<td>Jam</td><td>Plum</td><td>1.25</td>", page);
        Assert.Contains("Total: 1.25", page);
    }
}

public class Site : MarshalByRefObject
{
    public string Ticket(string user, bool admin)
    {
        if (admin)
        {
            Roles.CreateRole("admin");
            Roles.AddUserToRole(user, "admin");
        }
        // Returns a name=value pair ready for the Cookie header; the ticket is not persistent and
        // lasts 30 minutes.
        return FormsAuthentication.FormsCookieName + "=" + FormsAuthentication.Encrypt(new FormsAuthenticationTicket(user, false, 30));
    }

    public string Send(string page, ref string cookie, string post)
    {
        var request = new Request(page, cookie, post);
        HttpRuntime.ProcessRequest(request);
        // The request can end on another thread, so the body and cookie are read only after
        // EndOfRequest signals.
        request.Done.WaitOne();
        cookie = request.Cookie;
        return Encoding.UTF8.GetString(request.Body.ToArray());
    }
}

class Request : SimpleWorkerRequest
{
    public readonly ManualResetEvent Done = new ManualResetEvent(false);
    public readonly MemoryStream Body = new MemoryStream();
    public string Cookie;
    readonly byte[] post;

    /// <summary>
    /// Output reaches Body through SendResponseFromMemory, so the base writer is discarded.
    /// </summary>
    public Request(string page, string cookie, string post) : base(page, "", TextWriter.Null)
    {
        Cookie = cookie;
        this.post = post == null ? null : Encoding.UTF8.GetBytes(post);
    }

    public override string GetHttpVerbName() { return post == null ? "GET" : "POST"; }
    public override byte[] GetPreloadedEntityBody() { return post; }

    public override string GetKnownRequestHeader(int index)
    {
        if (index == HeaderCookie) return Cookie;
        // Every request claims a form-encoded body so POST data such as productID=1&name=Tea is
        // parsed into form fields.
        if (index == HeaderContentType) return "application/x-www-form-urlencoded";
        return base.GetKnownRequestHeader(index);
    }

    public override void SendKnownResponseHeader(int index, string value)
    {
        // Keeps only the name=value part, dropping attributes such as path; with several
        // Set-Cookie headers the last one wins.
        if (index == HeaderSetCookie) Cookie = value.Split(';')[0];
    }

    public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
    public override void EndOfRequest() { Done.Set(); }
}
