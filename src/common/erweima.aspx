<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="erweima.aspx.cs" Inherits="common_erweima" %>
