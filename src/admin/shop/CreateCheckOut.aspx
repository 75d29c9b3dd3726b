<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateCheckOut.aspx.cs" Inherits="D.WebSite.admin_shop_CreateCheckOut" %>
