<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin.aspx.cs" Inherits="user_weixin" %>
