<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="logincode.aspx.cs" Inherits="common_logincode" %>
