<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="code.aspx.cs" Inherits="Common_Code" EnableSessionState="True" %>
