<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="submitvote.aspx.cs" Inherits="common_submitvote" %>
