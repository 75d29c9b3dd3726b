<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ajaxmodel.aspx.cs" Inherits="common_ajaxmodel" %>
