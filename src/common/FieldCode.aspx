<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FieldCode.aspx.cs" Inherits="common_FieldCode" %>
