<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormInfo.aspx.cs" Inherits="FormInfo" %>
