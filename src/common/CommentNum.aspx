<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CommentNum.aspx.cs" Inherits="common_CommentNum" %>
