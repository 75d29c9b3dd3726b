<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LinkForm.aspx.cs" Inherits="common_LinkForm" %>
