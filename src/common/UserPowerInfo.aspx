<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserPowerInfo.aspx.cs" Inherits="common_UserPowerInfo" %>
