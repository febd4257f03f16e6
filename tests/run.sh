#!/bin/bash
# Starts the site on its own loopback ports and checks the jobs through it with curl.
cd "$(dirname "$0")/.."
export PORT=18080 FCGI_PORT=19000
B=http://127.0.0.1:$PORT
L="$B/App/List.aspx?NodeID=1&ID=1"
jar=$(mktemp)
./start.sh > "$jar.log" 2>&1 &
site=$!
trap 'kill $site' EXIT
for i in $(seq 60); do curl -sf -o /dev/null "$B/Login.aspx" && break; sleep 1; done
pass=0
fail=0
check() { if "${@:2}"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
has() { echo "$page" | grep -q -- "$1"; }
lacks() { ! has "$1"; }
field() { echo "$page" | sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p"; }
get() { page=$(curl -s -i -b "$jar" -c "$jar" "$1" | tr -d '\n'); }
post() { page=$(curl -s -i -b "$jar" -c "$jar" "$1" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" "${@:2}" | tr -d '\n'); }

get "$L"
check "sign-in: the page leads to the login page" has "Location: /Login.aspx?ReturnUrl=%2fApp%2fList.aspx%3fNodeID%3d1%26ID%3d1"
login="$B/Login.aspx?ReturnUrl=%2fApp%2fList.aspx%3fNodeID%3d1%26ID%3d1"
get "$login"
post "$login" -d txtName=admin -d txtPassword=wrong -d btnLogin=x
check "sign-in: a wrong password stays on the login page" has 'HTTP/1.1 200.*id="txtPassword"'
post "$login" -d txtName=admin -d txtPassword=admin888 -d btnLogin=x
check "sign-in: the admin account leads back to the list" has "Location: /App/List.aspx?NodeID=1&ID=1"

get "$L"
check "list: app name in the title" has "<title>[[:space:]]*Enterprise Portal"
check "list: app name and colour" has 'color:#c00000"><span id="Label1">Enterprise Portal<'
check "list: node name" has 'id="Label2">News<'
check "list: published titles newest first, linked to Content.aspx" has 'Content.aspx?GID=12&.*GID=10&.*GID=9&.*GID=1&'
check "list: title markup shows as text" has '>&lt;b&gt;New&lt;/b&gt; office<'
check "list: no unpublished or other node's titles" lacks 'Draft plan\|Team photo'
get "$B/App/List.aspx?NodeID=2&ID=1"
check "list: photo node's titles link to PhotoLook.aspx" has 'PhotoLook.aspx?modeid=3&NodeID=2&ID=1'

get "$L&txtPage=2&CurrentPage=2"
check "paging: the second page with the previous link" has "GID=9&.*GID=1&.*id=\"Prevpage\"><a "
get "$B/App/List.aspx$(echo "$page" | sed -n "s/.*id=\"Prevpage\"><a href='\([^']*\)'.*/\1/p")"
check "paging: the linked page keeps the app" has 'Label1">Enterprise Portal<.*GID=12&.*GID=10&'
get "$L&type=it%27s"
check "paging: an apostrophe in type stays inside the links" has "type=it%27s&"
get "$L&txtPage=2&CurrentPage=5"
check "paging: a page past the end shows the first page" has 'GID=12&.*GID=10&.*selected="selected" value="1"'
get "$L&txtPage=abc"
post "$L&txtPage=abc" -d __EVENTTARGET=txtPage -d txtPage=abc -d DropDownList1=1
check "page size: a non-numeric size keeps 10 a page" has 'GID=12&.*GID=1&'
get "$L"
post "$L" -d __EVENTTARGET=txtPage -d txtPage=3 -d DropDownList1=1
check "page size: a txtPage postback shows 3 items a page" has 'GID=9&.*Currentpage=2&txtPage=3&'
get "$L&txtPage=2"
post "$L&txtPage=2" -d __EVENTTARGET=DropDownList1 -d txtPage= -d DropDownList1=2
check "page picker: a DropDownList1 postback shows the page picked" has 'GID=9&.*GID=1&.*selected="selected" value="2"'

echo "$pass passed, $fail failed"
[ $fail -eq 0 ]
