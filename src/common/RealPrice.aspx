<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RealPrice.aspx.cs" Inherits="common_RealPrice" %>
