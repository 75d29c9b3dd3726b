<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetAjaxChildLabel.aspx.cs" Inherits="common_GetAjaxChildLabel" %>
