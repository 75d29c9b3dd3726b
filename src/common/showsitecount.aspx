<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showsitecount.aspx.cs" Inherits="common_showsitecount" %>
