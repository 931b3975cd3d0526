<%@ WebService Language="C#" Class="ZenmeBex.Web.Helpers.JobLimit" %>
