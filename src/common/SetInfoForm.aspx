<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetInfoForm.aspx.cs" Inherits="common_SetInfoForm" ValidateRequest="false" %>
