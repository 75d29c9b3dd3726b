<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="examform.aspx.cs" Inherits="common_examform" ValidateRequest="false" %>
