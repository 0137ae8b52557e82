// Stand-in for the back office's sign-in, which sets Session["LoginUserId"]: keeps the id given as
// ?LoginUserId= in the session. It checks no password and gives no right (CheckUserMenu guards the page).
using System.Web;

public class SignInModule : IHttpModule
{
    public void Init(HttpApplication app)
    {
        app.PostAcquireRequestState += delegate
        {
            string userId = app.Request.QueryString["LoginUserId"];
            if (userId != null && app.Context.Session != null)
                app.Context.Session["LoginUserId"] = userId;
        };
    }

    public void Dispose() { }
}
