<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Down.aspx.cs" Inherits="Down" %>
