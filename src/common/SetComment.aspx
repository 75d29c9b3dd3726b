<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetComment.aspx.cs" Inherits="common_SetComment" %>
