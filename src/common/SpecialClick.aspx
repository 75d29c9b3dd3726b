<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SpecialClick.aspx.cs" Inherits="common_SpecialClick" %>
