// Stand-in for the DevExpress ASP.NET controls (ASPxScheduler and its localizers), which no registry here serves:
// only the members that HQ_Scheduler calls. The scheduler is a plain list with a new-appointment form, no calendar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils.Localization;
using DevExpress.Web.ASPxMenu;
using MenuItem = DevExpress.Web.ASPxMenu.MenuItem;
using DevExpress.Web.ASPxScheduler.Localization;
using DevExpress.XtraScheduler.Localization;

namespace DevExpress.Utils.Localization
{
    public class XtraLocalizer<T>
    {
        static Internal.DefaultActiveLocalizerProvider<T> provider = new Internal.DefaultActiveLocalizerProvider<T>(new XtraLocalizer<T>());

        public static XtraLocalizer<T> Active
        {
            get { return provider.Localizer; }
            set { provider.Localizer = value; }
        }

        public static void SetActiveLocalizerProvider(Internal.DefaultActiveLocalizerProvider<T> value)
        {
            provider = value;
        }

        public virtual string GetLocalizedString(T id)
        {
            // This stub returns the enum member's name, such as "AppointmentForm_SubjectCaption".
            // The DevExpress default localizers return English caption text instead.
            return id.ToString();
        }
    }
}

namespace DevExpress.Utils.Localization.Internal
{
    public class DefaultActiveLocalizerProvider<T>
    {
        public XtraLocalizer<T> Localizer;

        public DefaultActiveLocalizerProvider(XtraLocalizer<T> localizer)
        {
            Localizer = localizer;
        }
    }
}

namespace DevExpress.XtraScheduler.Localization
{
    public enum SchedulerStringId { DefaultAppointmentCaption }

    public class SchedulerLocalizer : XtraLocalizer<SchedulerStringId> { }
}

namespace DevExpress.Web.ASPxScheduler.Localization
{
    public enum ASPxSchedulerStringId
    {
        ViewFullTimeFormat, ViewTimeFormat, AppointmentForm_SubjectCaption, AppointmentForm_LocationCaption,
        AppointmentForm_LabelCaption, AppointmentForm_StartDateCaption, AppointmentForm_EndDateCaption,
        AppointmentForm_ShowTimeAsCaption, AppointmentForm_AllDayEventCaption, AppointmentForm_ReminderCaption,
        AppointmentForm_OkBtn_Text, AppointmentForm_CancelBtn_Text, AppointmentForm_DeleteBtn_Text,
        AppointmentForm_RecurrencePatternCaption, AppointmentRecurrenceForm_RecurrencePatternRadioCaption_Daily,
        AppointmentRecurrenceForm_RecurrencePatternRadioCaption_Monthly, AppointmentRecurrenceForm_RecurrencePatternRadioCaption_Weekly,
        AppointmentRecurrenceForm_RecurrencePatternRadioCaption_Yearly, AppointmentRecurrenceForm_RecurrenceRangeRadioCaption_NoEndDate,
        AppointmentRecurrenceForm_RecurrenceRangeRadioCaption_EndBy, AppointmentRecurrenceForm_RecurrenceRangeRadioCaption_OccurenceCount,
        AppointmentRecurrenceForm_RecurrenceRangeRadioCaption_OccurenceCountFinalText, RecurrenceLabel_WeekDay,
        Daily_Every, Daily_Day, Weekly_Recur, Weekly_Week, Weekly_Day, Monthly_The, Monthly_Month, Monthly_Every,
        Yearly_Of, AppointmentForm_ResourceCaption
    }

    public class ASPxSchedulerLocalizer : XtraLocalizer<ASPxSchedulerStringId> { }
}

namespace DevExpress.Web.ASPxMenu
{
    public class MenuItem
    {
        public string Name, Text;
    }

    public class MenuItemCollection : List<MenuItem>
    {
        public MenuItem FindByName(string name)
        {
            return Find(item => item.Name == name);
        }
    }

    public class ASPxPopupMenu
    {
        public MenuItemCollection Items = new MenuItemCollection();
    }
}

namespace DevExpress.Web.ASPxTabControl
{
    public class ASPxPageControl : WebControl { }
}

namespace DevExpress.Web.ASPxScheduler
{
    public class ASPxDateNavigator : WebControl { }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public ASPxPopupMenu Menu = new ASPxPopupMenu();
    }

    public class ASPxSchedulerDataInsertingEventArgs : EventArgs
    {
        public IOrderedDictionary NewValues = new OrderedDictionary();
    }

    public class ASPxSchedulerDataDeletingEventArgs : EventArgs
    {
        public IOrderedDictionary Keys = new OrderedDictionary(), Values = new OrderedDictionary();
    }

    public class ASPxScheduler : DataBoundControl, IPostBackEventHandler
    {
        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;
        public event EventHandler<ASPxSchedulerDataInsertingEventArgs> AppointmentRowInserting;
        public event EventHandler<ASPxSchedulerDataDeletingEventArgs> AppointmentRowDeleting;
        IEnumerable rows = new object[0];

        static string Text(ASPxSchedulerStringId id)
        {
            return XtraLocalizer<ASPxSchedulerStringId>.Active.GetLocalizedString(id);
        }

        protected override void PerformDataBinding(IEnumerable data)
        {
            rows = data;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("{0} <input name=\"Subject\" /> {1} <input name=\"Location\" /> {2} <input name=\"StartDate\" /> {3} <input name=\"EndDate\" /> ",
                Text(ASPxSchedulerStringId.AppointmentForm_SubjectCaption), Text(ASPxSchedulerStringId.AppointmentForm_LocationCaption),
                Text(ASPxSchedulerStringId.AppointmentForm_StartDateCaption), Text(ASPxSchedulerStringId.AppointmentForm_EndDateCaption));
            writer.Write("<input type=\"button\" value=\"{0}\" onclick=\"{1}\" /><ul>", Text(ASPxSchedulerStringId.AppointmentForm_OkBtn_Text), Page.ClientScript.GetPostBackEventReference(this, "insert"));
            PopupMenuShowingEventArgs e = new PopupMenuShowingEventArgs();
            e.Menu.Items.Add(new MenuItem { Name = "DeleteAppointment", Text = Text(ASPxSchedulerStringId.AppointmentForm_DeleteBtn_Text) });
            e.Menu.Items.Add(new MenuItem { Name = "StatusSubMenu", Text = Text(ASPxSchedulerStringId.AppointmentForm_ShowTimeAsCaption) });
            e.Menu.Items.Add(new MenuItem { Name = "LabelSubMenu", Text = Text(ASPxSchedulerStringId.AppointmentForm_LabelCaption) });
            if (PopupMenuShowing != null) PopupMenuShowing(this, e);
            foreach (object row in rows)
            {
                string subject = Convert.ToString(DataBinder.Eval(row, "Subject"));
                if (subject == "") subject = SchedulerLocalizer.Active.GetLocalizedString(SchedulerStringId.DefaultAppointmentCaption);
                writer.Write("<li>{0:g} - {1:g} {2} ({3})", DataBinder.Eval(row, "StartDate"), DataBinder.Eval(row, "EndDate"), HttpUtility.HtmlEncode(subject), HttpUtility.HtmlEncode(DataBinder.Eval(row, "Location")));
                foreach (MenuItem item in e.Menu.Items)
                    writer.Write(" <a class=\"{0}\" href=\"{1}\">{2}</a>", item.Name, Page.ClientScript.GetPostBackClientHyperlink(this, item.Name + ":" + DataBinder.Eval(row, "UniqueID")), item.Text);
                writer.Write("</li>");
            }
            writer.Write("</ul>");
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            NameValueCollection form = Page.Request.Form;
            if (eventArgument == "insert")
            {
                ASPxSchedulerDataInsertingEventArgs e = new ASPxSchedulerDataInsertingEventArgs();
                e.NewValues["Subject"] = form["Subject"];
                e.NewValues["Location"] = form["Location"];
                e.NewValues["StartDate"] = DateTime.Parse(form["StartDate"]);
                e.NewValues["EndDate"] = DateTime.Parse(form["EndDate"]);
                if (AppointmentRowInserting != null) AppointmentRowInserting(this, e);
                GetData().Insert(e.NewValues, (count, error) => false);
            }
            else if (eventArgument.StartsWith("DeleteAppointment:"))
            {
                ASPxSchedulerDataDeletingEventArgs e = new ASPxSchedulerDataDeletingEventArgs();
                e.Keys["UniqueID"] = int.Parse(eventArgument.Substring(18));
                if (AppointmentRowDeleting != null) AppointmentRowDeleting(this, e);
                GetData().Delete(e.Values, null, (count, error) => false);
            }
        }
    }
}
