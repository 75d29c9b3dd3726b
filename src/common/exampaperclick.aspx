<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="exampaperclick.aspx.cs" Inherits="common_exampaperclick" %>
