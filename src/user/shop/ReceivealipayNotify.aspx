<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReceivealipayNotify.aspx.cs" Inherits="user_shop_ReceivealipayNotify" %>
