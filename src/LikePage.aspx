<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LikePage.aspx.cs" Inherits="LikePage" %>
