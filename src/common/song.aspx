<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="song.aspx.cs" Inherits="common_song" %>
