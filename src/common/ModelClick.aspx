<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModelClick.aspx.cs" Inherits="common_ModelClick" %>
