<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="voteform.aspx.cs" Inherits="common_voteform" %>
