<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetAjaxLabel.aspx.cs" Inherits="common_GetAjaxLabel" %>
