<%@ Page Title="Change Password" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="ChangePasswordSuccess.aspx.cs" Inherits="DataGrid_Demo.Account.ChangePasswordSuccess" %>

<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <h2>Change Password</h2>
    <p>Your password has been changed successfully.</p>
</asp:Content>
