<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="plan2.aspx.cs" Inherits="common_plan2" %>
