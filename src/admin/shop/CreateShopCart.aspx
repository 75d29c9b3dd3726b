<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateShopCart.aspx.cs" Inherits="admin_shop_CreateShopCart" %>
