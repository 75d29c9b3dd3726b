<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Inc_VerifyCode.aspx.cs" Inherits="Inc_VerifyCode" %>
