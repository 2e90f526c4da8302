<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="TreeGridSample.Global" %>
