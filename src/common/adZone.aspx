<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="adZone.aspx.cs" Inherits="common_adZone" %>
