namespace ASP
{
    //HQ_Scheduler.ApplicationInstance 的型別；站台沒有 Global.asax(Mono 自己產生同名的類別)
    public class global_asax : System.Web.HttpApplication { }
}
