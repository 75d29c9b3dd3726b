<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetAjaxColumnNavigationLabel.aspx.cs" Inherits="common_GetAjaxColumnNavigationLabel" %>
