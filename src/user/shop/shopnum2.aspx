<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="shopnum2.aspx.cs" Inherits="user_shop_shopnum2" %>
