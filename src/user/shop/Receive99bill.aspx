<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Receive99bill.aspx.cs" Inherits="user_shop_Receive99bill" %>
