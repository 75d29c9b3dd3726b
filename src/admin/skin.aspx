<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="skin.aspx.cs" Inherits="admin_skin" %>
