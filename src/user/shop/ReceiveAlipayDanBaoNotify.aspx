<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReceiveAlipayDanBaoNotify.aspx.cs" Inherits="user_shop_ReceiveAlipayDanBaoNotify" %>
