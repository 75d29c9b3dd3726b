<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="picZone.aspx.cs" Inherits="common_picZone" %>
