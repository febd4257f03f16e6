<%@ Page Language="C#" %>
<script runat="server">
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        if (FormsAuthentication.Authenticate(txtName.Text, txtPassword.Text))
        {
            FormsAuthentication.RedirectFromLoginPage(txtName.Text, false);
        }
    }
</script>
<html>
<head runat="server"><title>登录</title></head>
<body>
<form id="form1" runat="server">
用户名 <asp:TextBox ID="txtName" runat="server" />
密码 <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
</form>
</body>
</html>
