<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomizePaging.aspx.cs" Inherits="DataGrid_Demo.CustomizePaging" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Page, sort, edit and delete products</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <asp:DataGrid ID="dgProductN" runat="server" PageSize="5" AutoGenerateColumns="false" DataKeyField="ProductID" AllowSorting="true"
            OnSortCommand="dgProductN_SortCommand" OnEditCommand="dgProductN_EditCommand" OnCancelCommand="dgProductN_CancelCommand"
            OnUpdateCommand="dgProductN_UpdateCommand" OnDeleteCommand="dgProductN_DeleteCommand" OnItemDataBound="dgProductN_ItemDataBound">
            <Columns>
                <asp:BoundColumn DataField="Name" HeaderText="Name" SortExpression="Name" />
                <asp:BoundColumn DataField="Price" HeaderText="Price" SortExpression="Price" />
                <asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
                <asp:ButtonColumn Text="Delete" CommandName="Delete" />
            </Columns>
        </asp:DataGrid>
        Page <asp:Label ID="CurrentPage" runat="server" /> <asp:Label ID="lblOf" runat="server" Text="of" /> <asp:Label ID="TotalPages" runat="server" />
        <asp:Label ID="lblalpha" runat="server" Visible="false" />
        <asp:Label ID="lblflag" runat="server" />
        <asp:LinkButton ID="PrevPage" runat="server" OnClick="PrevPage_Click">Prev</asp:LinkButton>
        <asp:LinkButton ID="Nextbtn" runat="server" OnClick="Nextbtn_Click">Next</asp:LinkButton>
        <br />
        <asp:Label ID="lblError" runat="server" ForeColor="Red" Visible="false" />
    </div>
    </form>
</body>
</html>
