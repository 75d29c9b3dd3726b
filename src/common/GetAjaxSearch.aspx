<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetAjaxSearch.aspx.cs" Inherits="common_GetAjaxSearch" %>
