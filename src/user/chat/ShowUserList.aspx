<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowUserList.aspx.cs" Inherits="user_chat_showuserlist" %>
