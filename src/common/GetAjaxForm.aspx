<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetAjaxForm.aspx.cs" Inherits="common_GetAjaxForm" %>
