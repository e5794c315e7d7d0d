<%@ Page Title="About" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="DataGrid_Demo.About" %>

<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <h2>About</h2>
    <p>Products from the Example_RA database in DataGrid pages with paging, an A-Z filter, sorting, editing and deleting.</p>
</asp:Content>
