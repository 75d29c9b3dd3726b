<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="transitionpage.aspx.cs" Inherits="exam_transitionpage" %>
