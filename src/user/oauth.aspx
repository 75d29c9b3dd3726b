<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="oauth.aspx.cs" Inherits="user_oauth" %>
