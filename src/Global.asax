<%@ Application Codebehind="Global.asax.cs" Inherits="HydroMeteorology.Web.MvcApplication" Language="C#" %>
