<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GetSinglePageClick.aspx.cs" Inherits="common_GetSinglePageClick" %>
