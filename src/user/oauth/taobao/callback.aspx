<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="callback.aspx.cs" Inherits="ObriLin.taobao.user_oauth_taobao_callback" %>
