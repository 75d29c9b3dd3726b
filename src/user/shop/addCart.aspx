<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addCart.aspx.cs" Inherits="user_shop_addCart" %>
