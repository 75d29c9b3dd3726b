<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="callback.aspx.cs" Inherits="D.UI.user_oauth_renren_callback" %>
