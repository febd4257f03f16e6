<%@ Page Language="C#" AutoEventWireup="true" CodeFile="List.aspx.cs" Inherits="App_List" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<h1 style="color:<%= GetColor() %>"><asp:Label ID="Label1" runat="server" /></h1>
<h2><a href="List.aspx?NodeID=<%= GetID() %>&amp;ID=<%= Server.HtmlEncode(Request.QueryString["ID"]) %>"><asp:Label ID="Label2" runat="server" /></a></h2>
<ul>
<asp:Repeater ID="Egv" runat="server" OnItemDataBound="Egv_ItemDataBound">
<ItemTemplate><li><%# GetTitle(Eval("GeneralID").ToString(), Eval("NodeID").ToString(), Eval("Title").ToString(), Eval("ModelID").ToString()) %></li></ItemTemplate>
</asp:Repeater>
</ul>
<asp:Label ID="Toppage" runat="server" />
<asp:Label ID="Prevpage" runat="server" />
<asp:Label ID="Downpage" runat="server" />
<asp:Label ID="Endpage" runat="server" />
每页 <asp:TextBox ID="txtPage" runat="server" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" />
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
</form>
</body>
</html>
