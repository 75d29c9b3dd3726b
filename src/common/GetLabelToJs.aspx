<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetLabelToJs.aspx.cs" Inherits="common_GetLabelToJs" %>
