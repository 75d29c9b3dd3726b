<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ajaxguige.aspx.cs" Inherits="user_shop_ajaxguige" %>
