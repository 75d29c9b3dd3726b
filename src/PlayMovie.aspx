<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PlayMovie.aspx.cs" Inherits="PlayMovie" %>
