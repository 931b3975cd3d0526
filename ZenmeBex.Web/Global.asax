<%@ Application Inherits="ZenmeBex.Web.MvcApplication" Language="C#" %>
