<%@ Page Language="C#" Inherits="HQ_Scheduler" %>
<%@ Register Assembly="stubs" Namespace="DevExpress.Web.ASPxScheduler" TagPrefix="dxwschs" %>
<html>
<head><meta charset="utf-8" /></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:CQ %>" ProviderName="<%$ ConnectionStrings:CQ.ProviderName %>"
  SelectCommand="SELECT * FROM Appointments WHERE CustomField1 = @CustomField1"
  InsertCommand="INSERT INTO Appointments (Subject, Location, StartDate, EndDate, CustomField1, Status) VALUES (@Subject, @Location, @StartDate, @EndDate, @CustomField1, @Status)"
  DeleteCommand="DELETE FROM Appointments WHERE UniqueID = @UniqueID">
  <SelectParameters><asp:Parameter Name="CustomField1" /></SelectParameters>
</asp:SqlDataSource>
<dxwschs:ASPxScheduler ID="ASPxScheduler1" runat="server" DataSourceID="SqlDataSource1" OnPopupMenuShowing="ASPxScheduler1_PopupMenuShowing"
  OnAppointmentRowInserting="ASPxScheduler1_AppointmentRowInserting" OnAppointmentRowDeleting="ASPxScheduler1_AppointmentRowDeleting" />
</form>
</body>
</html>
