<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="SetInfoModel.aspx.cs" Inherits="common_SetInfoModel" %>
