<%@ Page Title="Home" Language="C#" MasterPageFile="~/SiteMaster.master" %>

<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <h2>DataGrid Demo</h2>
    <ul>
        <li><a href="DataGrid.aspx">Filter products by first letter</a></li>
        <li><a href="DataGridPaging.aspx">Page through products</a></li>
        <li><a href="CustomizePaging.aspx">Page, sort, edit and delete products</a></li>
        <li><a href="Account/ChangePassword.aspx">Change password</a></li>
    </ul>
</asp:Content>
