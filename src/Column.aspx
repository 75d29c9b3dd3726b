<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Column.aspx.cs" Inherits="Column" %>
