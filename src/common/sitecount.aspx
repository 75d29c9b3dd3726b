<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sitecount.aspx.cs" Inherits="common_sitecount" %>
