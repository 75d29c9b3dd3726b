<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="xiao.aspx.cs" Inherits="user_xiao" %>
