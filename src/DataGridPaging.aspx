<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DataGridPaging.aspx.cs" Inherits="DataGrid_Demo.DataGridPaging" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Page through products</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <asp:DataGrid ID="dgProductN" runat="server" PageSize="5" AutoGenerateColumns="false" DataKeyField="ProductID">
            <Columns>
                <asp:BoundColumn DataField="Name" HeaderText="Name" />
                <asp:BoundColumn DataField="Price" HeaderText="Price" />
            </Columns>
        </asp:DataGrid>
        Page <asp:Label ID="CurrentPage" runat="server" /> of <asp:Label ID="TotalPages" runat="server" />
        <asp:Label ID="lblflag" runat="server" />
        <asp:LinkButton ID="PrevPage" runat="server" OnClick="PrevPage_Click">Prev</asp:LinkButton>
        <asp:LinkButton ID="Nextbtn" runat="server" OnClick="Nextbtn_Click">Next</asp:LinkButton>
    </div>
    </form>
</body>
</html>
