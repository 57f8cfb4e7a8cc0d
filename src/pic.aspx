<%@ Page Language="C#" Src="pic.aspx.cs" Inherits="game_pic" %>
