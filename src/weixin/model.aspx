<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="model.aspx.cs" Inherits="weixin_model" %>
