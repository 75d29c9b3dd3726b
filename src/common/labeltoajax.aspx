<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="labeltoajax.aspx.cs" Inherits="common_labeltoajax" %>
