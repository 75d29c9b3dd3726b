<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="shopnum.aspx.cs" Inherits="user_shop_shopnum" %>
