<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Thumbnail.aspx.cs" Inherits="admin_common_swfupload_thumbnail" %>
