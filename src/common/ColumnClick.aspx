<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ColumnClick.aspx.cs" Inherits="common_ColumnClick" %>
