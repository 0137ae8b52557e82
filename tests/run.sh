#!/bin/bash
# Starts the site as run.sh does and checks the page with curl against 127.0.0.1.
cd "$(dirname "$0")/.."
./run.sh > /tmp/cq-run.log 2>&1 &
site=$!
page=src/CQScheduler/AlertTest.aspx
trap 'kill $site; rm -f $page' EXIT
B=http://127.0.0.1:8080 J=/tmp/cq-cookies n=$(date +%s) pass=0 fail=0
U="$B/HQ_Scheduler.aspx?Sel=HQ_Scheduler&LoginUserId=hq$n"
q() { PGPASSWORD=cq psql -h 127.0.0.1 -U cq -d cq -qtAc "$1"; }
user() { q "INSERT INTO Users VALUES ('$1$n', '$2'); INSERT INTO UserMenu VALUES ('$1$n', 'HQ_Scheduler')"; }
where() { curl -s -o /dev/null -w '%{redirect_url}' "$B/HQ_Scheduler.aspx?$1"; }
# a postback of the page last got: the event argument, then form fields
post() { curl -s -c $J -b $J "$U" --data-urlencode "__VIEWSTATE=$vs" \
  -d __EVENTTARGET=ASPxScheduler1 -d "__EVENTARGUMENT=$1" "${@:2}"; }
open() { rm -f $J; out=$(curl -s -c $J -b $J "$U"); vs=$(sed -n 's/.*id="__VIEWSTATE" value="\([^"]*\)".*/\1/p' <<< "$out"); }
insert() { post insert -d "Subject=$1" -d Location=L$n -d 'StartDate=2026-12-10 09:00' -d 'EndDate=2026-12-10 10:00'; }
has() { grep -q -- "$1" <<< "$out"; }
t() { if "$@"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }

for i in $(seq 300); do curl -sf -o /dev/null "$B/HQ_Scheduler.aspx?LoginUserId=none" && break; sleep 1; done
user hq '' && user st S01 && q "INSERT INTO Users VALUES ('no$n', '')"

hq_lists_its_appointments_in_chinese() {
  q "INSERT INTO Appointments (Subject, CustomField1) VALUES ('HQ-$n', '9999'), ('Store-$n', 'S01')"
  open && has "HQ-$n" && ! has "Store-$n" && for s in 主旨 地點 開始時間 結束時間 確定 刪除; do has $s || return 1; done &&
  out=$(post '') && has "HQ-$n" && ! has "Store-$n"
}
no_right_goes_to_main_page() {
  [ "$(where "Sel=HQ_Scheduler&LoginUserId=no$n")" = "$B/MainPage.aspx?Sel=HQ_Scheduler" ] &&
  [ "$(where "LoginUserId=hq$n")" = "$B/MainPage.aspx?Sel=HQ_Scheduler" ]
}
store_goes_to_ecr_scheduler() {
  [ "$(where "Sel=HQ_Scheduler&LoginUserId=st$n")" = "$B/MainPage.aspx?Sel=ECR_Scheduler" ]
}
insert_stores_hq_row_and_lists_it() {
  open && out=$(insert "New-$n") && has "New-$n" && [ "$(q "SELECT CustomField1, Status FROM Appointments WHERE Subject = 'New-$n'")" = "9999|0" ] &&
  out=$(insert '') && has "New Event (L$n)"
}
delete_removes_that_row() {
  q "INSERT INTO Appointments (Subject, CustomField1) VALUES ('Del-$n', '9999'), ('Keep-$n', '9999')"
  open && out=$(post "DeleteAppointment:$(q "SELECT UniqueID FROM Appointments WHERE Subject = 'Del-$n'")") &&
  ! has "Del-$n" && has "Keep-$n" && [ "$(q "SELECT Subject FROM Appointments WHERE Subject IN ('Del-$n', 'Keep-$n')")" = "Keep-$n" ]
}
menu_has_no_status_or_label() {
  open && has 'class="DeleteAppointment"' && ! has StatusSubMenu && ! has LabelSubMenu
}
alert_and_find_control() {
  cat > $page <<'PAGE'
<%@ Page Language="C#" Inherits="HQ_Scheduler" %>
<script runat="server">
protected override void OnLoad(EventArgs e)
{
    showAlert("hello");
    FindControl<Label>("DEEP").Text = "found, none: " + (FindControl<Label>("None") == null);
}
</script>
<form runat="server"><asp:ScriptManager runat="server" /><asp:Panel runat="server"><asp:Label ID="Deep" runat="server" /></asp:Panel></form>
PAGE
  out=$(curl -s "$B/AlertTest.aspx") && has "alert('hello');" && has 'found, none: True'
}

for test in hq_lists_its_appointments_in_chinese no_right_goes_to_main_page store_goes_to_ecr_scheduler \
  insert_stores_hq_row_and_lists_it delete_removes_that_row menu_has_no_status_or_label alert_and_find_control; do t $test; done
echo "$pass passed, $fail failed"
[ $fail = 0 ]
