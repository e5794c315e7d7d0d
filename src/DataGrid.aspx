<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DataGrid.aspx.cs" Inherits="DataGrid_Demo.DataGrid" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Filter products by first letter</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <asp:Repeater ID="rptr" runat="server" OnItemCommand="rptr_ItemCommand" OnItemDataBound="rptr_ItemDataBound">
            <ItemTemplate>
                <asp:LinkButton ID="linkalpha" runat="server" CommandName="Filter"
                    CommandArgument='<%# DataBinder.Eval(Container.DataItem, "Letter") %>' Text='<%# DataBinder.Eval(Container.DataItem, "Letter") %>' />
            </ItemTemplate>
        </asp:Repeater>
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
        Page <asp:Label ID="CurrentPage" runat="server" /> of <asp:Label ID="TotalPages" runat="server" />
        <asp:Label ID="lblalpha" runat="server" Visible="false" />
        <asp:LinkButton ID="PrevPage" runat="server" OnClick="PrevPage_Click">Prev</asp:LinkButton>
        <asp:LinkButton ID="Nextbtn" runat="server" OnClick="Nextbtn_Click">Next</asp:LinkButton>
        <br />
        <asp:Label ID="lblError" runat="server" ForeColor="Red" Visible="false" />
    </div>
    </form>
</body>
</html>
