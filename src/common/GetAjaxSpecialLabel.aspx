<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetAjaxSpecialLabel.aspx.cs" Inherits="common_GetAjaxSpecialLabel" %>
