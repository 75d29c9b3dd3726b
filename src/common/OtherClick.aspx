<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OtherClick.aspx.cs" Inherits="common_OtherClick" %>
