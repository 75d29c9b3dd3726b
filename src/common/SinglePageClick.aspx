<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SinglePageClick.aspx.cs" Inherits="common_SinglePageClick" %>
