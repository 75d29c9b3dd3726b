<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createrobot.aspx.cs" Inherits="admin_kf_createrobot" %>
