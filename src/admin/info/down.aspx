<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="down.aspx.cs" Inherits="admin_info_down" %>
