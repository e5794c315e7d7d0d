<%@ Application Codebehind="Global.asax.cs" Inherits="DataGrid_Demo.Global" Language="C#" %>
