<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LogicForm.aspx.cs" Inherits="common_LogicForm" %>
