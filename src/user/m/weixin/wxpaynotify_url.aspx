<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="wxpaynotify_url.aspx.cs" Inherits="user_m_weixin_wxpaynotify_url" %>
