<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateDone.aspx.cs" Inherits="admin_shop_CreateDone" %>
