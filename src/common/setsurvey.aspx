<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="setsurvey.aspx.cs" Inherits="common_setsurvey" %>
