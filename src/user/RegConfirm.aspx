<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegConfirm.aspx.cs" Inherits="user_RegConfirm" %>
