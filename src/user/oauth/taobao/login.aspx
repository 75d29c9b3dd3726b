<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="ObriLin.taobao.user_oauth_taobao_login" %>
