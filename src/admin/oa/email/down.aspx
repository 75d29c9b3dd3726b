<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="down.aspx.cs" Inherits="admin_oa_email_down" %>
