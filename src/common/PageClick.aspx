<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PageClick.aspx.cs" Inherits="common_PageClick" %>
